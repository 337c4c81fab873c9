/*
 * Runs the per-tick hit test between live bullets and the first spawnIndex creatures, roadblocks
 * included, and applies what each hit does. Damage is stored as the X scale of each creature's
 * health-bar foreground child, and a creature dies when that scale falls below 0.01. Killing a
 * special roadblock dispatches to one handler per kind, which grants money, power-up stock, keys,
 * the chest, health, towers or a badge, and shows a tutorial message once through a
 * GameStateManager flag. Bullets are only marked spent during the scan and are pruned afterwards,
 * so gameBullets keeps its length and indices while the loops run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Jeepers.Control;
using Jeepers.Model;
using Jeepers.Utils;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	internal partial class GameLayer : CCLayer
	{
		/// <summary>
		/// The dt argument is unused. The whole pass runs inside one try block, so an exception
		/// logs its message and skips the rest, including the bullet pruning at the end.
		/// </summary>
		public void Thread_CheckCreatureCollision(float dt)
		{
			try
			{
				// The count is taken once, and gameBullets is not replaced until
				// RefreshAndCleanUpBullets runs after both loops.
				var bulletCount = gameBullets.Count();
				var i = 0;
				// Only creatures with an index below spawnIndex are tested. Later entries are not
				// spawned yet and are ignored.
				while (i < spawnIndex)
				{
					var j = 0;
					while (j < bulletCount)
					{
						// A killed creature is set invisible, so any later bullet in the same pass
						// skips it.
						if (!gameBullets[j].isSpent && gameCreatures[i].creature.Visible)
						{
							// Ammo whose name contains ARROW, tested case-insensitively through
							// ToUpper, never hits roadblocks.
							if (!gameCreatures[i].m_bIsRoadBlockType || !gameBullets[j].ammoName.ToUpper().Contains("ARROW"))
							{
								// GAMMA ammo hits roadblocks only while creatureFocus is set.
								if (!gameCreatures[i].m_bIsRoadBlockType || !gameBullets[j].ammoName.ToUpper().Contains("GAMMA") || creatureFocus)
								{
									var creatureBounds = gameCreatures[i].creature.BoundingBox;
									// The hit box is a local copy of the bounding box. For
									// roadblocks it is halved in both width and height but keeps
									// its origin, so it shrinks toward that corner.
									if (gameCreatures[i].m_bIsRoadBlockType)
									{
										creatureBounds.Size.Width = creatureBounds.Size.Width*0.5f;
										creatureBounds.Size.Height = creatureBounds.Size.Height*0.5f;
									}
									var bulletBounds = gameBullets[j].sprite.BoundingBox;
									// Every bullet is tested as 24 units wide whatever its sprite
									// width, and its height is left as is.
									bulletBounds.Size.Width = 24f;
									// An electrifying creature counts as hit without any overlap.
									// Because the flag is cleared on that hit, the next bullet
									// needs a real intersection.
									if (CCRect.IntersetsRect(ref bulletBounds, ref creatureBounds) || gameCreatures[i].m_bIsElectrifying)
									{
										var creatureStrength = gameCreatures[i].m_fStrength;
										var healthDecrement = 0f;
										if (gameCreatures[i].m_bIsElectrifying)
										{
											gameCreatures[i].m_bIsElectrifying = false;
											var strength = gameBullets[j].strength;
											creatureStrength = gameCreatures[i].m_fElectrifyingIntensity;
											// Damage is bullet strength divided by the divisor,
											// times 0.1. For example, strength 2 against divisor
											// 10 gives 0.02, which is 2% of a full bar of scale 1.
											// An electrified hit divides by the electrifying
											// intensity instead of m_fStrength.
											healthDecrement = strength/creatureStrength*0.1f;
										}
										else
										{
											var strength = gameBullets[j].strength;
											creatureStrength = gameCreatures[i].m_fStrength;
											healthDecrement = strength/creatureStrength*0.1f;
										}
										// A glue hit on a creature that is not glued, frozen or a
										// roadblock tries to reroute it and deals no health
										// damage. The bullet is still spent below.
										if (gameBullets[j].isGlue && !gameCreatures[i].m_bGlued && !gameCreatures[i].m_bFrozen && !gameCreatures[i].m_bIsRoadBlockType)
										{
											var gameboardIndexFromLocation = GetGameboardIndexFromLocation(gameCreatures[i].creature.Position);
											var gluedPathStartIndex = GetGluedPathStartIndex(gameboardIndexFromLocation);
											var gluedPathIndices = GetGluedPathIndices(gluedPathStartIndex);
											// A zero board index, a zero start index or an empty
											// path means no result. In that case the glue bullet
											// is used up with no effect.
											if (gameboardIndexFromLocation != 0 && gluedPathStartIndex != 0 && gluedPathIndices.Count > 0)
											{
												SetCreaturesTravelPath(i, gluedPathIndices, gameBullets[j].strength);
												var contentSize = gameCreatures[i].creature.ContentSize;
												gameCreatures[i].m_bGlued = true;
												AddSpriteAnimEffect("glue_bottom_anim", 12, 3f, gameCreatures[i].creature.ZOrder + 5, gameCreatures[i].creature, GLUE_BOTTOM_INDEX);
												var glueBlotch = new CCSprite(GameVars.creatureSplatGraphic);
												glueBlotch.Tag = GLUE_BLOTCH_INDEX;
												gameCreatures[i].creature.AddChild(glueBlotch, 10);
												// A child's position is in its parent's local space,
												// so this centers the blotch on the creature.
												glueBlotch.Position = new CCPoint(contentSize.Width/2f, contentSize.Height/2f);
												// The counter is 30 divided by bullet strength,
												// truncated. Strength 2 gives 15 and strength 0.5
												// gives 60, so stronger glue gives a smaller count.
												gameCreatures[i].m_iGlueCounter = (int)(1f/gameBullets[j].strength*30f);
											}
										}
										else
										{
											// Lightning, fire, glue, PHOTON and ALLEYCATAMMO hits
											// each get their own effect, and all other ammo gets
											// the violet poof. A glue bullet reaches this branch
											// when the target is already glued or frozen, or is a
											// roadblock, and then deals normal damage.
											if (gameBullets[j].isLightning || gameBullets[j].isFire || gameBullets[j].isGlue || gameBullets[j].ammoName.ToUpper().Contains("PHOTON") ||
											    gameBullets[j].ammoName.ToUpper().Contains("ALLEYCATAMMO"))
											{
												if (gameBullets[j].isLightning)
												{
													Poof("shock_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
												}
												if (gameBullets[j].isGlue)
												{
													Poof("glue_hit_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
												}
												if (gameBullets[j].ammoName.ToUpper().Contains("PHOTON") && !gameCreatures[i].m_bIsRoadBlockType)
												{
													Poof("photon_hit_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
													// Photon hits also shrink a non-roadblock creature
													// by the damage amount, but only while ScaleX is at
													// least 0.5. For example, 0.52 minus 0.05 gives
													// 0.47, after which no further shrinking happens.
													// Speed is then adjusted from the new scale.
													if (gameCreatures[i].creature.ScaleX >= 0.5f)
													{
														gameCreatures[i].creature.ScaleX -= healthDecrement;
														gameCreatures[i].creature.ScaleY -= healthDecrement;
														AdjustCreatureSpeed(i, gameCreatures[i].creature.ScaleX);
													}
												}
												if (gameBullets[j].ammoName.ToUpper().Contains("ALLEYCATAMMO"))
												{
													Poof("spark_hit_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
												}
												if (gameBullets[j].isFire)
												{
													Poof("fire_hit_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
													// Fire thaws a frozen creature, resets its speed to
													// 0.1 and clears the frozen flag.
													if (gameCreatures[i].m_bFrozen)
													{
														ThawCreatue(i);
														gameCreatures[i].m_fSpeed = 0.1f;
														gameCreatures[i].m_bFrozen = false;
														Poof("ice_melt_anim", 0.125f, gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
													}
												}
											}
											else
											{
												Poof("violet_hit_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
											}
											// Chests take damage only once level.key is true,
											// which HandleSpecialKeyRoadblockExplosion sets after
											// the last key is destroyed.
											if (gameCreatures[i].m_bIsChest)
											{
												if (level.key)
												{
													gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX -= healthDecrement;
												}
											}
											else
											{
												gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX -= healthDecrement;
											}
											// After shrinking, the foreground's X is set to half
											// its scaled width. With a centered anchor point, this
											// keeps the bar's left edge at 0 as it empties.
											var width = gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaledContentSize.Width;
											var position = gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position;
											position.X = width/2f;
											gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position = position;
										}
										// Every hit spends and hides the bullet, including glue
										// and electrified hits, and RefreshAndCleanUpBullets
										// removes it later.
										gameBullets[j].isSpent = true;
										gameBullets[j].sprite.Visible = false;
										// The kill test is a scale below 0.01. At 0.02 damage per
										// hit a full bar needs about 50 hits, because after 49
										// hits about 0.02 remains, which is 2 when multiplied by
										// 100.
										if (gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX*100f < 1f && gameCreatures[i].creature.Visible)
										{
											soundBoard.PlaySoundEffect(gameCreatures[i].m_sCreatureSound);
											// Only non-roadblock creatures count toward kills and
											// processedCreatures.
											if (!gameCreatures[i].m_bIsRoadBlockType)
											{
												Poof("poof_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder);
												numberOfCreatureKills++;
												processedCreatures++;
											}
											else
											{
												// A destroyed roadblock that is not flagged as a
												// bullet frees its board cell as a tower spot. The
												// board is reinitialized and the glow squares are
												// redrawn to show it.
												if (!gameCreatures[i].m_bIsBullet)
												{
													level.gameBoard.m_lstTowerIndices.Add(gameCreatures[i].m_iStationaryGameBoardIndex);
													level.gameBoard.ReInitializeGameObjects();
													DrawTowerPositionGlowSquares();
												}
												var smokeAnimName = "boom_smoke_anim";
												// A cell listed in several special lists fires every
												// matching handler below. Special roadblocks get no
												// smoke poof.
												if (level.gameBoard.m_lstSpecialYellowRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialSecretRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialIceBlueRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialWhiteRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialRedRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialBlueRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialKeyRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialChestRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex) ||
												    level.gameBoard.m_lstSpecialHeartLifeUpRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
												{
													// The board center is where the power-up popups
													// appear.
													var boardCenter = new CCPoint(GameVars.gameBoardSize.Width/2f, GameVars.gameBoardSize.Height/2f);
													if (level.gameBoard.m_lstSpecialKeyRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleSpecialKeyRoadblockExplosion();
													}
													if (level.gameBoard.m_lstSpecialChestRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleSecretChestRoadblockExplosion();
													}
													if (level.gameBoard.m_lstSpecialYellowRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleMoneyRoadblockExplosion(boardCenter, 1000);
													}
													if (level.gameBoard.m_lstSpecialSecretRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleSpecialSecretRoadblockExplosion(boardCenter);
													}
													if (level.gameBoard.m_lstSpecialRedRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleBombRoadblockExplosion();
													}
													if (level.gameBoard.m_lstSpecialWhiteRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleGlueRoadblockExplosion();
													}
													if (level.gameBoard.m_lstSpecialIceBlueRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleIceRoadblockExplosion();
													}
													if (level.gameBoard.m_lstSpecialBlueRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleTowerUpRoadblockExplosion(boardCenter);
													}
													if (level.gameBoard.m_lstSpecialHeartLifeUpRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														HandleHealthRoadblockExplosion(boardCenter);
													}
												}
												else
												{
													// Large roadblocks use the bigger smoke, drawn 20000
													// Z levels above the creature so it covers nearby
													// sprites.
													if (level.gameBoard.m_lstLargeRoadblockIndices.Contains(gameCreatures[i].m_iStationaryGameBoardIndex))
													{
														smokeAnimName = "boom_smoke_anim_large";
													}
													else
													{
														smokeAnimName = "boom_smoke_anim";
													}
													Poof(smokeAnimName, PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder + 20000);
												}
												if (!gameCreatures[i].m_bIsBullet)
												{
													// A crater is left at the roadblock's spot, or an
													// open-chest sprite for chests, placed one level
													// above the background.
													var file = GameVars.blastCraterNormalGraphic;
													if (gameCreatures[i].m_bIsChest)
													{
														file = GameVars.openSecretChestGraphic;
													}
													var craterSprite = new CCSprite(file);
													craterSprite.Position = gameCreatures[i].creature.Position;
													AddChild(craterSprite, gameBackground.ZOrder + 1);
												}
											}
											// The reward is 2.5 money and 25 points per unit of
											// strength, truncated. Strength 3 gives 7 money and 75
											// points. Roadblocks pay out too.
											var moneyEarned = (int)((25f*gameCreatures[i].m_fStrength)/10f);
											var pointsEarned = (int)((250f*gameCreatures[i].m_fStrength)/10f);
											score += pointsEarned;
											money += moneyEarned;
											ShowMoneyUp(gameCreatures[i].creature.Position, moneyEarned, true);
											gameCreatures[i].m_bDestroyed = true;
											gameCreatures[i].creature.Visible = false;
											scoreLabel.Text = score.ToString();
											moneyLabel.Text = money.ToString();
											// The node leaves the layer at once, but the entry
											// stays in gameCreatures flagged as destroyed, so
											// later indices do not shift during the scan.
											CleanUpCreatureAtIndex(i);
										}
									}
								}
							}
						}
						j++;
					}
					i++;
				}
				// Pruning runs only after every pair has been tested, so the indices stay valid
				// during the loops.
				RefreshAndCleanUpBullets();
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_CheckCreatureCollision", ex.Message);
			}
		}

		/// <summary>
		/// Each key roadblock lowers keyCounter. At zero or below, level.key is set, which unlocks
		/// damage to chests in the collision check.
		/// </summary>
		private void HandleSpecialKeyRoadblockExplosion()
		{
			level.keyCounter--;
			if (level.keyCounter <= 0)
			{
				level.key = true;
			}

			soundBoard.PlaySoundEffect(GameVars.keyDestroyedSound);

			if (GameStateManager.firstKey)
			{
				GameStateManager.firstKey = false;
				var title = "Secret Code Key!!!";
				var message = "You've destroyed a Secret Code key.  Destroy all of the keys in the world and then destroy the chest to unlock the secret.  One last thing, you must perfect the level before receiving a cheat.  I guess you can always ask friends.\n";
				GameUtils.ShowInGameMessage(title, message);
			}
		}

		/// <summary>
		/// Records the all-secrets badge for the current level, marks the secret as found and shows
		/// the popup at the given point.
		/// </summary>
		private void HandleSpecialSecretRoadblockExplosion(CCPoint pos)
		{
			GameStateManager.SetAchievement(level.levelNumber, (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED);
			secretRoadblockDestroyed = true;
			ShowPowerUp(GameVars.comicSecretFoundGraphic, pos, 1.25f);
			if (GameStateManager.firstSpecialRoadBlock)
			{
				GameStateManager.firstSpecialRoadBlock = false;
				var title = "Hidden World Block!!!";
				var message = "You've found and destroyed a Hidden World Secret Roadblock.  You'll get a Blue Achievement badge for this world.  Just as a note, Red badges are for perfect and yellow badges are for high score.";
				GameUtils.ShowInGameMessage(title, message);
			}
		}

		/// <summary>
		/// Setting level.chest marks the chest as opened for the level. The explanation is shown
		/// only the first time.
		/// </summary>
		private void HandleSecretChestRoadblockExplosion()
		{
			level.chest = true;
			if (GameStateManager.firstChest)
			{
				GameStateManager.firstChest = false;
				var title = "Secret Code Chest!!!";
				var message = "You've unlocked a Secret Code Chest.  If a cheat code is available for this world, you'll be granted said cheat code when you complete this world.  Cheat codes are entered at the main menu.";
				GameUtils.ShowInGameMessage(title, message);
			}
			soundBoard.PlaySoundEffect(GameVars.openSecretChestSound);
		}

		/// <summary>
		/// The collision check passes 1000 as the amount. The money label is refreshed at once.
		/// </summary>
		private void HandleMoneyRoadblockExplosion(CCPoint pos, int amount)
		{
			money += amount;
			moneyLabel.Text = money.ToString();
			soundBoard.PlaySoundEffect(GameVars.moneyCollectedSound);
			ShowPowerUp(GameVars.comicThousandMoneyUpGraphic, pos, 1.25f);
			if (GameStateManager.firstMoneyUp)
			{
				GameStateManager.firstMoneyUp = false;
				var title = "Money Block!";
				var message = "Congratulations!  You've just earned +$" + amount + " coins!\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.yellowPowerUpRoadBlock, "");
			}
		}

		/// <summary>
		/// Health goes up by 3 only when hitsAllowed is at least 1, so 2 becomes 5 but 0 stays 0.
		/// The sound and popup play either way.
		/// </summary>
		private void HandleHealthRoadblockExplosion(CCPoint pos)
		{
			if (GameStateManager.firstLifeUp)
			{
				GameStateManager.firstLifeUp = false;
				var title = "Princess Health 3-Up!";
				var message = "Power: +3 Princess Health\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.heartPowerUpBlock, "");
			}
			soundBoard.PlaySoundEffect(GameVars.healthUpSound);
			if (level.hitsAllowed >= 1)
			{
				level.hitsAllowed += 3;
				hitsAllowedLabel.Text = level.hitsAllowed.ToString();
			}
			ShowPowerUp(GameVars.comicThreeHealthUpGraphic, pos, 1.25f);
		}

		/// <summary>
		/// Towers are sold first and then placed by the power-up routines.
		/// </summary>
		private void HandleTowerUpRoadblockExplosion(CCPoint pos)
		{
			if (GameStateManager.firstTowerUp)
			{
				GameStateManager.firstTowerUp = false;
				var title = "Tower-Up Block!";
				var message = "Power: Special Towers\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.bluePowerUpRoadBlock, "");
			}
			PowerUpSellTowers();
			PowerUpPutTowers();
			ShowPowerUp(GameVars.comicTowerUpGraphic, pos, 1.25f);
		}

		/// <summary>
		/// The flash appears 230 units in from the right edge and 130 down from the top. The pulse
		/// on menu item 3, scaling to 1.25 and back over one second and repeating forever, starts
		/// only when stock rises from zero or less, so pulses never stack.
		/// </summary>
		private void HandleIceRoadblockExplosion()
		{
			var gameBoardSize = GameVars.gameBoardSize;
			var pos = new CCPoint(gameBoardSize.Width - 230f, gameBoardSize.Height - 130f);
			soundBoard.PlaySoundEffect(GameVars.powerUpAcquiredSound);
			ShowPowerUpFlash(GameVars.comicNewPowerUpsGraphic, pos);
			if (freezePowerUps <= 0)
			{
				CCAction action = new CCRepeatForever(new CCSequence(new CCScaleTo(0.5f, 1.25f), new CCScaleTo(0.5f, 1f)));
				menuGamePowerUps.GetChildByTag(3).RunAction(action);
				freezePowerUps++;
				freezePowerUpsLabel.Text = freezePowerUps.ToString();
				action = null;
			}
			else
			{
				freezePowerUps++;
				freezePowerUpsLabel.Text = freezePowerUps.ToString();
			}
			if (GameStateManager.firstIcePowerUp)
			{
				GameStateManager.firstIcePowerUp = false;
				var title = "Frozen Jeepers! Power-Up!";
				var message = "Power: Freezes Jeepers!\nActivator: Snow Flake\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.blueStripedPowerUpRoadBlock, GameVars.freezePowerUpIcon);
			}
		}

		/// <summary>
		/// Works like the ice handler but on the sticky stock and menu item 2.
		/// </summary>
		private void HandleGlueRoadblockExplosion()
		{
			var gameBoardSize = GameVars.gameBoardSize;
			var pos = new CCPoint(gameBoardSize.Width - 230f, gameBoardSize.Height - 130f);
			soundBoard.PlaySoundEffect(GameVars.powerUpAcquiredSound);
			ShowPowerUpFlash(GameVars.comicNewPowerUpsGraphic, pos);
			if (stickyPowerUps <= 0)
			{
				CCAction action = new CCRepeatForever(new CCSequence(new CCScaleTo(0.5f, 1.25f), new CCScaleTo(0.5f, 1f)));
				menuGamePowerUps.GetChildByTag(2).RunAction(action);
				stickyPowerUps++;
				stickyPowerUpsLabel.Text = stickyPowerUps.ToString();
				action = null;
			}
			else
			{
				stickyPowerUps++;
				stickyPowerUpsLabel.Text = stickyPowerUps.ToString();
			}
			if (GameStateManager.firstGluePowerUp)
			{
				GameStateManager.firstGluePowerUp = false;
				var title = "Sticky Jeepers! Power-Up!";
				var message = "Power: Slows Jeepers!\nActivator: Glue Bottle\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.blueStripedPowerUpRoadBlock, GameVars.stickyPowerUpIcon);
			}
		}

		/// <summary>
		/// Works like the ice handler but on the bomb stock and menu item 1.
		/// </summary>
		private void HandleBombRoadblockExplosion()
		{
			var gameBoardSize = GameVars.gameBoardSize;
			var pos = new CCPoint(gameBoardSize.Width - 230f, gameBoardSize.Height - 130f);
			soundBoard.PlaySoundEffect(GameVars.powerUpAcquiredSound);
			ShowPowerUpFlash(GameVars.comicNewPowerUpsGraphic, pos);
			if (boomPowerUps <= 0)
			{
				CCAction action = new CCRepeatForever(new CCSequence(new CCScaleTo(0.5f, 1.25f), new CCScaleTo(0.5f, 1f)));
				menuGamePowerUps.GetChildByTag(1).RunAction(action);
				boomPowerUps++;
				bombsPowerUpsLabel.Text = boomPowerUps.ToString();
				action = null;
			}
			else
			{
				boomPowerUps++;
				bombsPowerUpsLabel.Text = boomPowerUps.ToString();
			}
			if (GameStateManager.firstBombPowerUp)
			{
				GameStateManager.firstBombPowerUp = false;
				var title = "BOMB Power-Up!";
				var message = "Power: Destroys Jeepers!\nActivator: Bomb\n\n\n\n\n\n";
				GameUtils.ShowInGameMessageWithIcon(title, message, GameVars.redStripedPowerUpRoadBlock, GameVars.bombPowerUpIcon);
			}
		}

		/// <summary>
		/// A bullet is kept while it is unspent or its sprite is still visible, and it is dropped
		/// only when both fail. gameBullets is replaced by a new list, and each dropped sprite is
		/// found by its tag and removed. A failed removal is logged without stopping the others.
		/// </summary>
		private void RefreshAndCleanUpBullets()
		{
			var activeBullets = new List<Bullet>();
			var spentBullets = new List<Bullet>();
			for (var i = 0; i < gameBullets.Count(); i++)
			{
				if (!gameBullets[i].isSpent || gameBullets[i].sprite.Visible)
				{
					activeBullets.Add(gameBullets[i]);
				}
				else
				{
					spentBullets.Add(gameBullets[i]);
				}
			}
			gameBullets = activeBullets;
			foreach (var bullet in spentBullets)
			{
				try
				{
					RemoveChild(GetChildByTag(bullet.sprite.Tag), true);
				}
				catch (Exception ex)
				{
					GameVars.LogError("RefreshAndCleanUpBullets", ex.Message);
				}
			}
		}

		/// <summary>
		/// Removes the nodes of creatures flagged as destroyed after stopping their actions. The
		/// entries themselves stay in gameCreatures.
		/// </summary>
		private void RefreshAndCleanUpCreatures()
		{
			try
			{
				var destroyedCreatures = new List<Creature>();
				foreach (var creature in gameCreatures)
				{
					if (creature.m_bDestroyed)
					{
						destroyedCreatures.Add(creature);
					}
				}
				foreach (var destroyedCreature in destroyedCreatures)
				{
					destroyedCreature.creature.StopAllActions();
					RemoveChild(GetChildByTag(destroyedCreature.creature.Tag), true);
				}
				destroyedCreatures.Clear();
			}
			catch (Exception ex)
			{
				GameVars.LogError("RefreshAndCleanUpCreatures", ex.Message);
			}
		}

		/// <summary>
		/// Stops and cleans up the node before taking it off the layer. The list entry is kept, so
		/// indices stay stable.
		/// </summary>
		private void CleanUpCreatureAtIndex(int i)
		{
			gameCreatures[i].creature.StopAllActions();
			gameCreatures[i].creature.Cleanup();
			RemoveChild(gameCreatures[i].creature, true);
		}

		/// <summary>
		/// This fixed 0.05 is the duration used for hit and kill poofs.
		/// </summary>
		private static float PoofDurationNormal()
		{
			return 0.05f;
		}

		/// <summary>
		/// Applies the same kill test and rewards as the collision check, for damage dealt
		/// elsewhere. The sound plays only when sound is on and not muted, and the creature is
		/// hidden but neither removed nor freed as a tower spot.
		/// </summary>
		public void CheckCreatureHealthAfterPowerUP(int i, bool bMuteCreatureSound)
		{
			try
			{
				if (gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX*100f < 1f && gameCreatures[i].creature.Visible)
				{
					if (GameStateManager.isSoundOn && !bMuteCreatureSound)
					{
						soundBoard.PlaySoundEffect(gameCreatures[i].m_sCreatureSound);
					}
					if (!gameCreatures[i].m_bIsRoadBlockType)
					{
						numberOfCreatureKills++;
						processedCreatures++;
					}
					Poof("boom_smoke_anim", PoofDurationNormal(), gameCreatures[i].creature.Position, gameCreatures[i].creature.ZOrder + 20000);
					var moneyEarned = (int)((25f*gameCreatures[i].m_fStrength)/10f);
					var pointsEarned = (int)((250f*gameCreatures[i].m_fStrength)/10f);
					score += pointsEarned;
					money += moneyEarned;
					ShowMoneyUp(gameCreatures[i].creature.Position, moneyEarned, true);
					gameCreatures[i].m_bDestroyed = true;
					gameCreatures[i].creature.Visible = false;
					scoreLabel.Text = score.ToString();
					moneyLabel.Text = money.ToString();
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("CheckCreatureHealthAfterPowerUP", ex.Message);
			}
		}

		/// <summary>
		/// Compares each visible non-roadblock creature with its position at the previous call.
		/// Moving left sets FlipX, and standing still or moving right clears it. Hidden creatures
		/// keep their old stored position.
		/// </summary>
		public void Thread_CheckCreatureOrientation(float dt)
		{
			try
			{
				var i = 0;
				while (i < spawnIndex)
				{
					if (gameCreatures[i].creature.Visible && !gameCreatures[i].m_bIsRoadBlockType)
					{
						var lastPosition = gameCreatures[i].m_bLastPosition;
						var position = gameCreatures[i].creature.Position;
						if (lastPosition.X - position.X > 0f)
						{
							gameCreatures[i].creature.FlipX = true;
						}
						else
						{
							gameCreatures[i].creature.FlipX = false;
						}
						gameCreatures[i].m_bLastPosition = position;
					}
					i++;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_CheckCreatureOrientation", ex.Message);
			}
		}
	}
}
