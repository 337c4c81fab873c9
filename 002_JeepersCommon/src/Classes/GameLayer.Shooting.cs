/*
 * Drives tower combat and several timed interface effects on the game layer.
 * Thread_AdjustTowersToCreaturesAndShoot picks a target for each tower and calls
 * TurretTurnShootRecoil. That method turns the turret and then runs ShootBullet as an action
 * callback. ShootBullet builds a Bullet and queues SendBullet on the tower sprite, which puts the
 * sprite on screen and moves it. The methods share the layer's gameTowers, gameCreatures,
 * towerIndex, spawnIndex, bulletIndex and creature-focus fields. The rest of the code shows
 * one-time training menus, pulses or shrinks indicators, maps points to board tiles, builds glued
 * path index lists and adds glow squares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using CocosSharp;
using Jeepers.Model;
using Jeepers.Control;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	internal partial class GameLayer : CCLayer
	{
		//Menus

		public void ShowTrainingMenu(int iMenuType)
		{
			// Picks the graphic for the menu type, clears the matching first-run flag and builds
			// the menu. A type that matches neither case builds nothing but still reaches
			// PauseGame.
			try
			{
				string menuGraphic = String.Empty;

				switch (iMenuType)
				{
					case (int)TrainingMenuTypes.BasicTower:
						menuGraphic = GameVars.towerTrainingMenuBasicGraphic;
						// Clearing the flag here means Thread_SpawnCreatures sees firstRunTower as
						// false on its next tick, so the training menu and its pointer are added
						// only once.
						GameStateManager.firstRunTower = false;
						ShowTrainingMenu(menuGraphic, iMenuType);
						break;
					case (int)TrainingMenuTypes.Roadblock:
						menuGraphic = GameVars.towerTrainingMenuForRoadblocksGraphic;
						GameStateManager.firstRunRoadblock = false;
						ShowTrainingMenu(menuGraphic, iMenuType);
						break;
				}
				PauseGame();
			}
			catch (Exception ex)
			{
				GameVars.LogError("ShowTrainingMenu", ex.Message.ToString());
			}
		}

		/// <summary>
		/// Builds a CCMenu holding the training image and an OK button. It places the menu at the
		/// board centre and adds it above the other children this code adds.
		/// </summary>
		void ShowTrainingMenu(string trainingImage, int trainingMenuType)
		{
			try
			{
				var trainingMenu = new CCMenu();

				trainingMenu.AddChild(new CCSprite(trainingImage));

				var btnOK = new CCMenuItemImage(new CCSprite(GameVars.buttonOK), new CCSprite(GameVars.buttonOK), menuTrainingOKTower);

				// The menu type rides on the OK button as UserData, so the single callback
				// menuTrainingOKTower is handed a button that carries which training screen it
				// belongs to.
				btnOK.UserData = trainingMenuType;

				trainingMenu.AddChild(btnOK);
				trainingMenu.Position = new CCPoint(GameVars.gameBoardCenter);

				// This position is relative to the menu, which sits at the board centre, so the
				// button lands 275 right of and 100 below that centre.
				btnOK.Position = new CCPoint(275, -100);

				// The TRAINING_MENU tag lets other code find this menu by tag rather than by
				// reference.
				trainingMenu.Tag = (int)GameProperty.TRAINING_MENU;

				// A z-order of 10020 keeps the menu above the pointer (6000), glow squares (500)
				// and bullets, which sit just under their turrets.
				AddChild(trainingMenu, 10020);
			}
			catch (Exception ex)
			{
				GameVars.LogError("ShowTrainingMenu", ex.Message.ToString());
			}
		}

		//Threads

		public void Thread_SpawnCreatures(float dt)
		{
			try
			{
				// creatureLock blocks a second spawn from starting while SpawnNextCreature is
				// still running. It is released right after the call returns.
				if (!creatureLock)
				{
					if (GameStateManager.firstRunTower)
					{
						ShowTrainingMenu ((int)TrainingMenuTypes.BasicTower); // basic tower

						// The pointer animation is tagged 595 and placed on the first entry of
						// m_lstTowerIndices, pointing the player at a tile where a tower can go.
						var trainingPointer = new Creature("training_pointer_anim", 10, "", 0.25f);
						trainingPointer.creature.Tag = 595;
						AddChild(trainingPointer.creature, 6000);
						trainingPointer.creature.Position = level.gameBoard.gameBoardObjects[level.gameBoard.m_lstTowerIndices[0]].pos;
					}
					creatureLock = true;
					SpawnNextCreature();
					creatureLock = false;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_SpawnCreatures", ex.Message.ToString());
			}
		}

		public void Thread_CreatureFocusTimeout(float dt)
		{
			try
			{
				// Counts creatureFocusTimeout down by one per tick. Once it reaches zero, every
				// tick hides the health bars of focused roadblocks and clears the focus.
				if (creatureFocusTimeout > 0)
				{
					creatureFocusTimeout--;
				}
				else
				{
					if (!gameCreatures[creatureFocusIndex].m_bDestroyed)
					{
						if (gameCreatures[creatureFocusIndex].m_bIsRoadBlockType)
						{
							gameCreatures[creatureFocusIndex].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = false;
						}
					}
					// creatureFocusIndicies can hold more focused creatures than
					// creatureFocusIndex. Only roadblock types that are not destroyed had their
					// health bar shown, so only those are hidden again.
					foreach (int i in creatureFocusIndicies)
					{
						if (!gameCreatures[i].m_bDestroyed)
						{
							if (gameCreatures[i].m_bIsRoadBlockType)
							{
								gameCreatures[i].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = false;
							}
						}
					}
					creatureFocusTimeout = 0;
					// With creatureFocus false, Thread_AdjustTowersToCreaturesAndShoot stops
					// forcing towers onto creatureFocusIndex, so resetting the index to 0 has no
					// effect on targeting.
					creatureFocus = false;
					creatureFocusIndex = 0;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_CreatureFocusTimeout", ex.Message.ToString());
			}
		}

		public void Thread_TowerMenuLatency(float dt)
		{
			try
			{
				// Counts consecutive ticks spent in tower placement; any tick with placingTower
				// false resets the count to 0.
				if (placingTower)
				{
					towerMenuLatency++;
				}
				else
				{
					towerMenuLatency = 0;
				}

				// On the fourth consecutive tick with placingTower true, the count reaches 4, so
				// placement is cancelled and the flag cleared.
				if (towerMenuLatency >= 4)
				{
					towerMenuLatency = 0;
					CancelTowerPlacement();
					placingTower = false;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_TowerMenuLatency", ex.Message.ToString());
			}
		}

		public void Thread_AutoUpgradeNotifier (float dt)
		{
			try
			{
				// isAutoUpgradePulsing makes the start and stop branches run once per change of
				// CheckAutoUpgrade. Without it, every tick would stack another endless pulse and
				// show the power-up comic again.
				if (CheckAutoUpgrade())
				{
					if (!isAutoUpgradePulsing)
					{
						CCScaleTo scaleUp = new CCScaleTo(0.5f, 1.125f);
						CCFiniteTimeAction scaleDown = new CCScaleTo(0.75f, 1.0f);
						// One pulse grows to 1.125 over 0.5 s and shrinks back to 1.0 over 0.75 s,
						// so a full cycle takes 1.25 s.
						CCAction pulse = new CCRepeatForever(new CCSequence(scaleUp, scaleDown));
						menuAutoUpgrade.RunAction(pulse);
						isAutoUpgradePulsing = true;
						ShowPowerUp(GameVars.comicAutoUpgradeTowersGraphic, new CCPoint(400, 30), 2.5f);
					}
				}
				else
				{
					if (isAutoUpgradePulsing)
					{
						// Stopping the actions halts the pulse wherever it is; nothing here sets
						// the scale back to 1.0.
						menuAutoUpgrade.StopAllActions();
						isAutoUpgradePulsing = false;
					}
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("Thread_AutoUpgradeNotifier", ex.Message.ToString());
			}
		}

		public void Thread_TouchTimeout(float dt)
		{
			return;
		}

		//Callbacks

		public void SendBullet(CCNode iSender, object oData)
		{
			try
			{
				// oData must be a Bullet; any other object fails the cast and is only logged.
				Bullet bullet = (Bullet)oData;

				bullet.sprite.Tag = bullet.tag;

				AddChild(bullet.sprite, bullet.zOrder);

				// A boomerang is found by a case-insensitive match on its ammo name. It spins 20
				// degrees every 0.025 s (800 degrees per second) and takes 0.25 s to reach ptTo.
				if (bullet.ammoName.ToUpper().Contains("BOOMERANG"))
				{
					CCAction spin = new CCRepeatForever((new CCRotateBy(.025f, 20)));
					bullet.sprite.RunAction(spin);

					gameBullets.Add(bullet);
					CCFiniteTimeAction action = new CCMoveTo(.25f, bullet.ptTo);
					bullet.sprite.RunAction(action);

					return;
				}

				// Every bullet uses a fixed travel time rather than a speed, so a far target is
				// reached in the same 0.2 s as a near one.
				float moveSpeed = 0.2f;

				if (bullet.isLightning)
				{
					// Lightning bullets still move and are added to gameBullets but are drawn
					// fully transparent.
					bullet.sprite.Opacity = 0;
				}

				gameBullets.Add(bullet);
				CCFiniteTimeAction action2 = new CCMoveTo(moveSpeed, bullet.ptTo);
				bullet.sprite.RunAction(action2);
			}
			catch (Exception ex)
			{
				GameVars.LogError("SendBullet", ex.Message.ToString());
			}
		}

		public void ShootBullet(CCNode iSender, object oData)
		{
			try
			{
				BulletInfoForCallback bulletInfo = (BulletInfoForCallback)oData;

				// The tower may have been sold during the 0.1 s turn before this callback runs, so
				// a sold tower fires nothing.
				if (gameTowers[bulletInfo.gameTowerIndex].isTowerSold)
				{
					return;
				}

				float tapperPercentage = GetTapperPowerUpPercentage(0.75f);

				// The tower's current upgrade decides whether this shot happens, given the tower
				// index and the percentage from GetTapperPowerUpPercentage(0.75f). A refusal
				// returns before bulletIndex advances.
				bool canShoot = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].CanShoot(bulletInfo.gameTowerIndex, tapperPercentage);

				if (!canShoot)
				{
					return;
				}

				Bullet bullet = new Bullet();

				bullet.sprite = new CCSprite(gameTowers[bulletInfo.gameTowerIndex].bulletFileName);
				bullet.strength = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].bulletStrength;
				bullet.isGlue = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].isGlue;
				bullet.isSpent = false;

				// Bullet tags start at 10000 and rise with bulletIndex, passed through SafeTag.
				bullet.tag = SafeTag(10000 + bulletIndex);

				bullet.ptFrom = gameTowers[bulletInfo.gameTowerIndex].homePoint;
				// The target point is the creature's position at the moment of firing, so the
				// bullet flies to that fixed spot rather than following the creature.
				bullet.ptTo = (gameCreatures[bulletInfo.m_iCreatureIndex].creature).Position;
				bullet.sprite.Position = bullet.ptFrom;
				bullet.sprite.Rotation = bulletInfo.m_fRotationAngle;

				bullet.parentLayer = this;

				bullet.ammoName = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].bulletFileName;

				bullet.isLightning = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].isLightning;
				bullet.isFire = gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].isFire;

				bullet.zOrder = gameTowers[bulletInfo.gameTowerIndex].towerSprite.ZOrder - 1; // Always 1 BELOW the turret 

				Vector2 ptBulletFrom = new Vector2(bullet.ptFrom.X, bullet.ptFrom.Y);
				Vector2 ptBulletTo = new Vector2(bullet.ptTo.X, bullet.ptTo.Y);
				// Normalize(from - to) points from target to tower; multiplying by minus half the
				// tower height turns it toward the target. For example, a tower at (100,100), a
				// target at (100,300) and a height of 64 give (0,-1) * -32 = (0,32), so ptFrom
				// becomes (100,132). The sprite was positioned at 271 before this shift.
				Vector2 offSet = Vector2.Normalize(ptBulletFrom - ptBulletTo) * -(gameTowers[bulletInfo.gameTowerIndex].towerSprite.ContentSize.Height / 2);
				bullet.ptFrom = new CCPoint(offSet.X + bullet.ptFrom.X, bullet.ptFrom.Y + offSet.Y);

				// The recoil point is 6 units from homePoint, directly away from the target; with
				// a target straight above (100,100) it is (100,94). The tower moves there and back
				// in 0.05 s each.
				Vector2 recoilDistance = Vector2.Normalize(ptBulletFrom - ptBulletTo) * 6;
				CCPoint towerPoint = gameTowers[bulletInfo.gameTowerIndex].homePoint;
				CCPoint recoilPoint = new CCPoint(towerPoint.X + recoilDistance.X, towerPoint.Y + recoilDistance.Y);

				CCFiniteTimeAction action = new CCMoveTo(0.05f, recoilPoint);
				CCFiniteTimeAction reversal = new CCMoveTo(0.05f, towerPoint);

				//glue turret scale
				if (bullet.isGlue)
				{
					// The glue turret squashes horizontally to 0.8 over 0.125 s and springs back
					// to 1.0 over 0.25 s; the vertical scale stays 1.0.
					CCScaleTo scaleUp = new CCScaleTo(0.125f, 0.8f, 1.0f);
					CCFiniteTimeAction scaleDown = new CCScaleTo(0.25f, 1.0f, 1.0f);
					CCSequence seq = new CCSequence(scaleUp, scaleDown);
					gameTowers[bulletInfo.gameTowerIndex].towerSprite.RunAction(seq);
				}


				//lightning adjustments
				if (gameTowers[bulletInfo.gameTowerIndex].isLightning)
				{
					//End point of lightning currently anchored to creature, check if on creature along with creature distance
					//this allows bullet to be in flight until a new path is chosen
					Vector2 sourcePoint = new Vector2((gameTowers[bulletInfo.gameTowerIndex].towerSprite.ContentSize.Width / 2), gameTowers[bulletInfo.gameTowerIndex].towerSprite.ContentSize.Height);
					// sourcePoint is the top centre of the tower sprite in its own coordinates,
					// and dist is a straight-up offset of the shot length plus 64.
					Vector2 locationPoint = new Vector2(bullet.ptFrom.X, bullet.ptFrom.Y);
					Vector2 targetPoint = new Vector2(bullet.ptTo.X, bullet.ptTo.Y);

					//dist = far enough away to clear the top creature turret graphic
					Vector2 dist = new Vector2(0, Vector2.Distance(locationPoint, targetPoint) + 64);

					bool creatureRayTraced = false;
					// Scans all of gameCreatures, not only those below spawnIndex. The first
					// visible, undestroyed creature whose bounding box holds ptTo is electrified
					// at the bullet's strength. The break keeps creatureRayTraced true after the
					// loop.
					for (int i = 0; i < gameCreatures.Count(); i++)
					{
						creatureRayTraced = gameCreatures[i].creature.BoundingBox.ContainsPoint(bullet.ptTo) && gameCreatures[i].creature.Visible && !gameCreatures[i].m_bDestroyed;
						if (creatureRayTraced)
						{
							gameCreatures[i].m_bIsElectrifying = true;
							gameCreatures[i].m_fElectrifyingIntensity = bullet.strength;

							//lightning has now traversed to new target, change start point to creature intercept
							bullet.ptFrom = new CCPoint(bullet.ptTo.X, bullet.ptTo.Y);

							break;
						}
					}

					if (creatureRayTraced)
					{
						gameTowers[bulletInfo.gameTowerIndex].doLightning(sourcePoint, dist, 50);
					}
					else
					{
						gameTowers[bulletInfo.gameTowerIndex].endLightning();
					}
				}

				// SendBullet is the first step of the tower's sequence, so the bullet leaves as
				// the recoil begins; without doRecoil the sequence holds only that callback.
				CCCallFuncND shotFired = new CCCallFuncND(SendBullet, bullet);
				if (gameTowers[bulletInfo.gameTowerIndex].upgrades[gameTowers[bulletInfo.gameTowerIndex].upgradeIndex].doRecoil)
				{
					gameTowers[bulletInfo.gameTowerIndex].towerSprite.RunAction(new CCSequence(shotFired, action, reversal));
				}
				else
				{
					gameTowers[bulletInfo.gameTowerIndex].towerSprite.RunAction(new CCSequence(shotFired));
				}

				int upgradeIndex = gameTowers[bulletInfo.gameTowerIndex].upgradeIndex;
				int gameTowerIndex = bulletInfo.gameTowerIndex;
				TowerUpgrade towerUpgrade = gameTowers[gameTowerIndex].upgrades[upgradeIndex];

				// CanPlayEffect stops towers with an identical upgrade from layering the same shot
				// sound. An upgrade that finds another one already playing marks itself as not
				// playing and stays silent.
				if (CanPlayEffect(towerUpgrade))
				{
					gameTowers[gameTowerIndex].upgrades[upgradeIndex].playingEffect = true;
				}
				else
				{
					gameTowers[gameTowerIndex].upgrades[upgradeIndex].playingEffect = false;
				}


				if (GameStateManager.isSoundOn && gameTowers[gameTowerIndex].upgrades[upgradeIndex].playingEffect)
				{
					soundBoard.PlaySoundEffect(towerUpgrade.bulletSound);
				}

				// bulletIndex advances only for shots that got past the sold and CanShoot checks,
				// so refused shots consume no tag.
				bulletIndex++;
				action = null;
				reversal = null;
			}
			catch (Exception ex)
			{
				GameVars.LogError("ShootBullet", ex.Message.ToString());
			}
		}

		bool CanPlayEffect(TowerUpgrade currentUpgrade)
		{
			// Walks every upgrade of every tower, sold ones included. It returns false when a
			// different upgrade (by guid) with the same tower graphic and bullet sound is already
			// flagged playingEffect.
			foreach(Tower tower in gameTowers)
			{
				foreach(TowerUpgrade upgrade in tower.upgrades)
				{
					//if both towers are same effect and this is not the current tower and the other tower is playing
					if (currentUpgrade.towerFileName == upgrade.towerFileName && currentUpgrade.bulletSound == upgrade.bulletSound && currentUpgrade.guid != upgrade.guid && upgrade.playingEffect)
					{
						return false;
					}
				}
			}
			return true;
		}

		public void Recoil()
		{
		}

		public void TurretTurnShootRecoil(int iTowerIndex, int iClosestCreatureIndex, float fRotationAngle)
		{
			try
			{
				// Only towers flagged isTowerUp have a bullet budget. At 0 remaining the tower is
				// sold through PowerUpSellSingleTower, whose result gives the smoke poof's
				// position, and no shot is made. With a budget of 1, the tower fires and drops to
				// 0, and the next call sells it.
				if (gameTowers[iTowerIndex].isTowerUp)
				{
					if (gameTowers[iTowerIndex].allowableBulletsToFire <= 0)
					{
						soundBoard.PlaySoundEffect(GameVars.towerFailurePowerDownSound);
						ScaledPoof(0.75f, "smoke_poof_anim", 10, 0.05f, PowerUpSellSingleTower(iTowerIndex), 10000);
						return;
					}
					gameTowers[iTowerIndex].allowableBulletsToFire--;
				}

				BulletInfoForCallback bulletInfo = new BulletInfoForCallback(iTowerIndex, iClosestCreatureIndex, fRotationAngle);
				CCFiniteTimeAction action = new CCRotateTo(.1f, fRotationAngle);
				CCCallFuncND callbackShootBullet = new CCCallFuncND(ShootBullet, bulletInfo);
				// The turn takes 0.1 s and ShootBullet runs only after it ends. The sequence is
				// kept in currentAction, and a later StopAllActions on the sprite cancels it
				// before it fires.
				gameTowers[iTowerIndex].currentAction = new CCSequence(action, callbackShootBullet);
				gameTowers[iTowerIndex].towerSprite.RunActionAsync(gameTowers[iTowerIndex].currentAction);
				action = null;
				callbackShootBullet = null;
			}
			catch (Exception ex)
			{
				GameVars.LogError("TurretTurnShootRecoil", ex.Message.ToString());
			}
		}

		public void Thread_GunShootSoundControl(float dt)
		{
			// Flips GameVars.firing on every tick, so it alternates true and false.
			if (GameVars.firing)
			{
				GameVars.firing = false;
				return;
			}
			GameVars.firing = true;
		}

		public void Thread_PowerUpBarControl(float dt)
		{
			float decrement = 0.02f;

			// Shrinks the bar's ScaleX by 0.02 per tick while the result stays above zero. The
			// bar's Y position drops by half the width lost; for example, a width of 200 at scale
			// 1.0 becomes 196 at 0.98, moving the bar down 2.
			if (GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaleX - decrement > 0)
			{
				float LastWidth = GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;
				GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaleX -= decrement;
				float NewWidth = GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;

				CCPoint point = GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).Position;
				point = new CCPoint(point.X, point.Y - (LastWidth - NewWidth) / 2);
				GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).Position = (point);
			}
		}

		public void Thread_AdjustTowersToCreaturesAndShoot(float dt)
		{
			try
			{
				int closestCreatureIndex = 0;
				float distanceToCreature = 0.0f;
				float closestDistanceToCreature = 0.0f;
				bool resetTowersSound = true;

				// With no towers or no creatures there is nothing to aim at, and the turrets are
				// left as they are.
				if (gameTowers.Count <= 0 || gameCreatures.Count <= 0)
				{
					return;
				}

				for (int j = 0; j < towerIndex; j++)
				{
					// Both values reset for each tower. A closest distance below 1 acts as
					// "nothing found yet", so the first creature measured always becomes the
					// current best.
					closestCreatureIndex = 0; closestDistanceToCreature = 0.0f;
					for (int i = 0; i < spawnIndex; i++)
					{
						//find closest creature to this tower
						if (gameCreatures[i].m_bDestroyed || !gameCreatures[i].creature.Visible || gameCreatures[i].m_bIsRoadBlockType)
						{
							continue;
						}
						// With exactly one spawned creature, it is taken without measuring
						// distance, so closestDistanceToCreature stays 0 and passes the 300 range
						// test below.
						if (spawnIndex == 1)
						{
							closestCreatureIndex = i;
						}
						else
						{
							if(!gameTowers[j].isTowerSold)
							{
								distanceToCreature = GetDistance(gameTowers[j].towerSprite.Position.X, gameTowers[j].towerSprite.Position.Y, gameCreatures[i].creature.Position.X, gameCreatures[i].creature.Position.Y);

								if (closestDistanceToCreature < 1)
								{
									closestDistanceToCreature = distanceToCreature;
									closestCreatureIndex = i;
								}
								else
								{
									distanceToCreature = GetDistance(gameTowers[j].towerSprite.Position.X, gameTowers[j].towerSprite.Position.Y, gameCreatures[i].creature.Position.X, gameCreatures[i].creature.Position.Y);
									if (distanceToCreature < closestDistanceToCreature)
									{
										closestDistanceToCreature = distanceToCreature;
										closestCreatureIndex = i;
									}
								}
							}
						}
					}


					if (creatureFocus && gameCreatures[creatureFocusIndex].creature.Visible)
					{
						if (gameCreatures[creatureFocusIndex].m_bIsRoadBlockType)
						{
							gameCreatures[creatureFocusIndex].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = true;
						}
						closestCreatureIndex = creatureFocusIndex;
					}


					float trajectory = (float)GetTowerTurnAngle(gameTowers[j].towerSprite.Position, gameCreatures[closestCreatureIndex].creature.Position);

					if (!gameTowers[j].isTowerSold)
					{
						if (gameCreatures.Count() > 0)
						{
							// Other creatures must be within 300 and not be roadblocks.
							if ((closestDistanceToCreature < 300 && !gameCreatures[closestCreatureIndex].m_bIsRoadBlockType) || (creatureFocus && closestCreatureIndex == creatureFocusIndex))
							{
								if (gameCreatures[closestCreatureIndex].creature.Visible)
								{
									// resetTowersSound ends with whatever value the last tower to
									// make a firing decision left: false if it fired, true if its
									// target was hidden. Towers with no target in range leave it
									// unchanged.
									resetTowersSound = false;
									TurretTurnShootRecoil(j, closestCreatureIndex, trajectory);
									continue;
								}
								else
								{
									if (gameTowers[j].isLightning)
									{
										gameTowers[j].endLightning();
									}

									resetTowersSound = true;
									continue;
								}
							}
						}

						if (gameTowers[j].isLightning)
						{
							gameTowers[j].endLightning();
						}
					}
				}

				if (resetTowersSound)
				{
					// When reset, each unsold tower drops any pending turn-and-shoot and swings
					// back to 0 degrees over 0.75 s. Every tower, sold or not, has its sound flags
					// reset.
					for (int i = 0; i < towerIndex; i++)
					{
						if (gameTowers[i].isTowerSold)
						{
							gameTowers[i].ResetPlaySoundFlags(); // setup for next sound
							continue;
						}


						//no creature, reset turret
						gameTowers[i].towerSprite.StopAllActions();
						gameTowers[i].towerSprite.RunAction(new CCRotateTo(.75f, 0));
						gameTowers[i].ResetPlaySoundFlags(); // setup for next sound
					}
				}
			}//try
			catch (Exception ex)
			{
				GameVars.LogError("Thread_AdjustTowersToCreaturesAndShoot", ex.Message.ToString());
			}
		}

		public void CheckRoadBlockCollision(float dt)
		{
		}

		public int GetGameboardIndexFromLocation (CCPoint ptLoc)
		{
			try
			{
				int iGBTileMatchingIndex = 0;

				int i = 0;
				// Skips the first board object, then returns the board index of the first object
				// whose position lies in a 64 by 64 square centred on ptLoc. For example, for
				// ptLoc (200,200) the square spans 168 to 232 on each axis. No match or an error
				// returns 0.
				foreach (GameBoardOjbect gbo in level.gameBoard.gameBoardObjects)
				{
					if (i == 0) // exclude CG
					{
						i++;
						continue;
					}

					CCPoint gamePt = gbo.pos;
					CCRect gameTileRect = new CCRect(ptLoc.X - 32, ptLoc.Y - 32, 64, 64);

					//tile is a match, break
					if (gameTileRect.ContainsPoint(gamePt))
					{
						return gbo.m_iIndexToGameBoard;
					}
				}

				return iGBTileMatchingIndex;
			}
			catch (Exception ex)
			{
				GameVars.LogError("GetGameboardIndexFromLocation", ex.Message.ToString());
				return 0;
			}
		}

		public int GetGluedPathStartIndex(int iGBIndex)
		{
			try
			{
				int gluedPathStartIndex = 0;

				int iIndex = 0;
				// Returns the position in creaturePathIndices of the first match that is not the
				// path's last entry. For the path [5,9,12], tile 9 gives 1, while tile 12 and
				// tiles off the path give 0, the same as a match at position 0.
				foreach (int iPathTileIndex in level.gameBoard.creaturePathIndices)
				{
					if (iGBIndex == iPathTileIndex)
					{
						if (iIndex < (level.gameBoard.creaturePathIndices.Count - 1)) // dont allow glue at edge
						{
							return iIndex;
						}
					}
					iIndex++;
				}

				return gluedPathStartIndex;
			}
			catch (Exception ex)
			{
				GameVars.LogError("GetGluedPathStartIndex", ex.Message.ToString());
				return 0;
			}
		}

		/*
		 1. start at gameboard path index where glue tower put down
		 2. end at all tiles in path index to finalize the glue
		 3. gameboard indices for all tile glue spawn points

		 4. only covers the path not the other alternative tiles, compare the potential other paths to the glued to match them.
		 */
		public List<int> GetGluedPathIndices(int iPathwayStartIndex)
		{
			try
			{
				bool startIndexReached = false;

				//return indices of gameboard from the start index to end of glue
				//model gluedpathindices as pathindices 
				List<int> glueSpawnIndices = new List<int>();

				// Collects board indices from path position iPathwayStartIndex to the end. For
				// [5,9,12,14], start 1 gives [9,12,14]. A start beyond the path gives an empty
				// list, and a start of 0, as GetGluedPathStartIndex returns on a miss, gives the
				// whole path.
				for (int i = 0; i < level.gameBoard.creaturePathIndices.Count; i++)
				{
					//dont add any tiles until reached
					if (iPathwayStartIndex == i && !startIndexReached)
					{
						startIndexReached = true;
					}

					if (startIndexReached)
					{
						glueSpawnIndices.Add(level.gameBoard.creaturePathIndices[i]);//gameboard index
					}
				}

				return glueSpawnIndices;//return indices of gameboard
			}
			catch (Exception ex)
			{
				GameVars.LogError("GetGluedPathIndices", ex.Message.ToString());
				return null;
			}
		}

		public void WhiteFlash()
		{
			CCLayerColor whiteOut = new CCLayerColor();

			whiteOut.Color = new CCColor3B(255, 255, 255);
			// A z-order of 999999 puts the white layer above every other child this code adds.
			AddChild(whiteOut, 999999);
		}

		public void DrawTowerPositionGlowSquares()
		{
			//don't draw all, only first 4
			if (level.levelNumber > 4)
			{
				return;
			}

			try
			{
				foreach (GameBoardOjbect gbo in level.gameBoard.gameBoardObjects)
				{
					// hasGlowSquare keeps repeat calls from stacking squares on a tile. Each
					// tower-allowed tile gets one square at 0.9 scale, pulsing between grey (128)
					// and white over 1 s each way.
					if (gbo.towerAllowed && !gbo.hasGlowSquare)
					{
						CCSprite glowSquare = new CCSprite("white glow square");
						CCSprite s2 = new CCSprite("white glow square");

						glowSquare.Scale = 0.9f;
						s2.Scale = 0.9f;

						CCTintTo col128 = new CCTintTo(1.0f, 128, 128, 128);
						CCFiniteTimeAction col255 = new CCTintTo(1.0f, 255, 255, 255);

						CCAction pulse = new CCRepeatForever(new CCSequence(col128, col255));
						glowSquare.RunAction(pulse);

						glowSquare.Position = new CCPoint(gbo.pos.X, gbo.pos.Y);

						AddChild(glowSquare, 500);


						col255 = null;

						gbo.hasGlowSquare = true;
					}

				}
			}
			catch (Exception)
			{
				// Errors here return quietly without being logged, unlike the other methods in
				// this code.
				return;
			}
		}


	}
}
