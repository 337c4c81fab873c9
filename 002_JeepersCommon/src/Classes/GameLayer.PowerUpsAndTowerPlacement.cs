using System;
using System.Collections.Generic;
using System.Linq;

using CocosSharp;

using Jeepers.Model;
using Jeepers.Control;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	internal partial class GameLayer : CCLayer
	{
		#region Power Up code...

		public void ThawCreatue(int iCreatureIndex)
		{
			try
			{
                int iGBIndex = GetGameboardIndexFromLocation(gameCreatures[iCreatureIndex].creature.Position);
				//--Get start point
				int iStartPoint = this.GetGluedPathStartIndex(iGBIndex);
				//--Get path from starting point
				List<int>   iGluedIndices = GetGluedPathIndices(iStartPoint);
				
				// The creature is only thawed when its board index, start point and glued path are
				// all usable. Otherwise it stays frozen with its actions stopped, and nothing
				// retries.
				if (iGBIndex != 0 && iStartPoint != 0 && iGluedIndices.Count > 0)
				{
                    //--Set path and start creature to roll on new path
					SetCreaturesTravelPath(iCreatureIndex, iGluedIndices, 1.0f);
					
					if (gameCreatures[iCreatureIndex].creature.GetChildByTag(ICE_CUBE_INDEX) != null)
					{
						gameCreatures[iCreatureIndex].creature.RemoveChild(gameCreatures[iCreatureIndex].creature.GetChildByTag(ICE_CUBE_INDEX), true);
					}
					// The flag is only cleared after the path is set. If setting the path throws,
					// the creature stays marked frozen.
					gameCreatures[iCreatureIndex].m_bFrozen = false;
				}
			}
			catch (Exception e)
			{
				GameVars.LogError("ThawCreatue", e.Message);
			}
		}

		public void PowerUpFreezeAllCreatures()
		{
			try
			{
				soundBoard.PlaySoundEffect(GameVars.freezePowerUpPrimarySound);
				soundBoard.PlaySoundEffect(GameVars.freezePowerUpSecondarySound);

				for (int ii = 0; ii < gameCreatures.Count; ii++)
				{
					if (!gameCreatures[ii].m_bIsBoss)
					{
						if (!gameCreatures[ii].m_bDestroyed)
						{
							if (!gameCreatures[ii].m_bIsRoadBlockType)
							{
								if (!gameCreatures[ii].m_bIsRoadBlockType)
								{
									//--Non-boss, has not been destroyed, is not a road block, does not need to be fed because not a special
									if (!gameCreatures[ii].m_bIsBoss && !gameCreatures[ii].m_bFrozen)
									{
										//--Non-boss, has not been destroyed, is not a road block, does not need to be fed because not a special
										//--Stop all creature actions
										gameCreatures[ii].creature.StopAllActions();
										//--Add ice cube on top of its own sprite
										CCSize sSize = gameCreatures[ii].creature.ContentSize;
										var pIceCube = new CCSprite(Jeepers.Model.GameVars.frozenCreatureGraphic);
										// ThawCreatue finds and removes the cube by this tag.
										pIceCube.Tag = ICE_CUBE_INDEX;
										gameCreatures[ii].creature.AddChild(pIceCube, 10);
										pIceCube.Position = new CCPoint((sSize.Width / 2.0f), (sSize.Height / 2.0f));
										gameCreatures[ii].m_bFrozen = true;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				GameVars.LogError("PowerUpFreezeAllCreatures", e.Message);
			}
		}

		public void PowerUpDestroyAllCreatures()
		{
			try
			{
				soundBoard.PlaySoundEffect(GameVars.destroyAllCreaturesExplosionSound);

				for (int ii = 0; ii < gameCreatures.Count; ii++)
				{
					//--Non-boss, has not been destroyed, is not a road block, does not need to be fed because not a special
					//--Ensure no instance where if you dont wait long enough, then thats why its only at 95% when you think you destroyed it
					if (!gameCreatures[ii].m_bIsBoss)
					{
						if (!gameCreatures[ii].m_bDestroyed)
						{
							if (!gameCreatures[ii].m_bIsRoadBlockType)
							{
								if (gameCreatures[ii].creature.Visible)
								{
									// Chests, invisible creatures, bosses and road blocks are left
									// untouched by this power-up.
									if (!gameCreatures[ii].m_bIsChest)
									{
										//--Read the size of the health bar at this position...
										CCPoint pPos = gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position;
										gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX = 0.0f;
										//--STrangely, its always a total of 95% we remove from the creature...
										//--And our boundingbox in the original versions health bar is always 95% of the actual creatures sprite bounding box
										//--So, we just set the difference always to make sure that we screw it up slightly...
										pPos.X = 0.005f;
										//--Set the position of health bar...
										if (gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible && gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Visible)
										{
											//--This is the number that gets subtracted...
                                            gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position = pPos;

										}
										//--Let the FeedCreature handle the death ie, goldnuggets and so forth
										CheckCreatureHealthAfterPowerUP(ii, true);
									}//ischest
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				GameVars.LogError("PowerUpDestroyAllCreatures", e.Message);
			}
		}

		public void PowerUpDestroyAllFrozenCreatures(int iRestrictor)
		{
			try
			{

				CCPoint ptCenterScreen = new CCPoint(GameVars.gameBoardSize.Width / 2.0f, GameVars.gameBoardSize.Height / 2.0f);
				if (iRestrictor > 0)
				{
					//--If 0, destroy all--
					for (int ii = 0; ii < this.gameCreatures.Count && iRestrictor > 0; ii++)
					{
						if (gameCreatures[ii].m_bFrozen)
						{
							if (!gameCreatures[ii].m_bDestroyed)
							{
								if (!gameCreatures[ii].m_bIsRoadBlockType)
								{
									if (gameCreatures[ii].creature.Visible)
									{
										if (!gameCreatures[ii].m_bIsChest)
										{
											// The creature is counted before its health bar is
											// touched. If the lookups below throw, the catch ends
											// the whole loop.
											iRestrictor--;

											//--Read the size of the health bar at this position...
											CCPoint pPos = gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position;
											gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX = 0;
											//--STrangely, its always a total of 95% we remove from the creature...
											//--And our boundingbox in the original versions health bar is always 95% of the actual creatures sprite bounding box
											//--So, we just set the difference always to make sure that we screw it up slightly...
											pPos.X = 0.005f;
											//--Set the position of health bar...
											if (gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible && gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Visible)
											{
												//--This is the number that gets subtracted...
                                                gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position = pPos;
											}

											//--Let the FeedCreature handle the death ie, goldnuggets and so forth
											CheckCreatureHealthAfterPowerUP(ii, false);

											//--Get the centerscreen point...
											ShowPowerUp(GameVars.comicExcellentGraphic, ptCenterScreen, 1.25f);
										}//ischest
									}
								}
							}
						}
					}
				}
				else
				{
					//--Destroy all...
					for (int ii = 0; ii < this.gameCreatures.Count; ii++)
					{
						if (gameCreatures[ii].m_bFrozen)
						{
							if (!gameCreatures[ii].m_bDestroyed)
							{
								if (!gameCreatures[ii].m_bIsRoadBlockType)
								{
									if (gameCreatures[ii].creature.Visible)
									{
										if (!gameCreatures[ii].m_bIsChest)
										{
											//--Read the size of the health bar at this position...
											CCPoint pPos = gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position;
											gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).ScaleX = 0;
											//--STrangely, its always a total of 95% we remove from the creature...
											//--And our boundingbox in the original versions health bar is always 95% of the actual creatures sprite bounding box
											//--So, we just set the difference always to make sure that we screw it up slightly...
											pPos.X = 0.005f;
											//--Set the position of health bar...
											if (gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible && gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Visible)
											{
												//--This is the number that gets subtracted...
                                                gameCreatures[ii].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).GetChildByTag((int)GameProperty.HEALTH_BAR_FOREGROUND).Position = pPos;
											}
											//--Let the FeedCreature handle the death ie, goldnuggets and so forth
											CheckCreatureHealthAfterPowerUP(ii, false);
											//--Get the centerscreen point...
											ShowPowerUp(GameVars.comicExcellentGraphic, ptCenterScreen, 1.25f);
										}//ischest
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				GameVars.LogError("PowerUpDestroyAllFrozenCreatures", e.Message);
			}
		}

		public bool CheckAllFrozenCreatures()
		{
			try
			{
				bool bAllFrozen = true;
				for (int ii = 0; ii < gameCreatures.Count; ii++)
				{
					if (!gameCreatures[ii].m_bDestroyed)
					{
						if (!gameCreatures[ii].m_bIsRoadBlockType)
						{
							if (gameCreatures[ii].creature.Visible)
							{
								if (!gameCreatures[ii].m_bIsChest)
								{
									//Actually thats it, because we set an override that they are attempting to best a level...
									if (!gameCreatures[ii].m_bFrozen)
									{
										return false;
									}
								}//ischest
							}
						}
					}
				}
				// Stays true when no creature qualifies, including an empty list.
				return bAllFrozen;
			}
			catch (Exception e)
			{
				GameVars.LogError("CheckAllFrozenCreatures", e.Message);
				// Any failure reports "not all frozen".
				return false;
			}
		}

		#endregion

		#region Tower Placement Methods...

		public void CancelTowerPlacement()
		{
			try
			{
				soundBoard.PlaySoundEffect(GameVars.towerPlacementSound);

				if (towerMenu != null && towerMenu.Visible)
				{
					CCCallFunc callfunc;
					foreach (CCNode child in towerMenu.Children)
					{
						CCNode childrenItem = child;
						// This relies on every menu child having the tag-100 tower icon that
						// PlaceTower adds. A child without it throws, and the menu is not closed.
						childrenItem.GetChildByTag(100).Scale = 0.1f;
						childrenItem.GetChildByTag(100).Rotation = 0.0f;

						CCFiniteTimeAction zoomIn = new CCScaleTo(0.25f, 1.0f);
						CCFiniteTimeAction turnIn = new CCRotateTo(0.25f, -180.0f);
						childrenItem.GetChildByTag(100).RunAction(zoomIn);
						childrenItem.GetChildByTag(100).RunAction(turnIn);
						zoomIn = null;
						turnIn = null;
					}
					callfunc = new CCCallFunc(CloseTowerMenu);

					CCFiniteTimeAction easeInUp = new CCEaseInOut(new CCScaleTo(0.125f, 1.1f, 1.1f), 2);
					CCFiniteTimeAction easeOutDown = new CCEaseInOut(new CCScaleTo(0.25f, 0.1f, 0.1f), 2);
					// The menu pops to 1.1 for 0.125s and then shrinks to 0.1 over 0.25s.
					// CloseTowerMenu runs only after both steps finish.
					CCFiniteTimeAction seq1 = new CCSequence(easeInUp, easeOutDown, callfunc);

					towerMenu.RunAction(seq1);

					callfunc = null;
					easeInUp = null;
					easeOutDown = null;
					seq1 = null;
				}
				else if (menuUpgradeSellTower.Visible)
				{
					HideTowerMenus();
				}
			}
			catch (Exception e)
			{
				GameVars.LogError("CancelTowerPlacement", e.Message);
			}
		}

		/// <summary>
		/// This is an intentionally empty callback for menu items that must do nothing.
		/// </summary>
		public void PlaceTowerNullAction(object pSender)
		{
			//--This looks retarded, but is for the program as an actual DO NOTHING callback,
			//--for instance, for cancel buttons and stuff where it doesnt either upgrade or sell...
		}

		/// <summary>
		/// Places the tower.
		/// </summary>
		/// <param name="ptLocation">Pt location.</param>
		/// <param name="iGBIndexToBoard">I GBI index to board.</param>
		public void PlaceTower(CCPoint ptLocation, int iGBIndexToBoard)
		{
			try
			{
				//--If this is first time, turn off flag because you did follow instruction.....
				if (GameStateManager.firstRunTower)
				{
					GameStateManager.firstRunTower = false;
				}
				//--make sure we have towers to reference...
				if (level.towersStack.Count <= 0)
				{
					return;
				}
				foreach (List<TowerUpgrade> ttype in level.towersStack)
				{
					if (ttype.Count <= 0)
					{
						return;
					}
				}
				soundBoard.PlaySoundEffect(GameVars.towerSelectSound);
				//--Now, we got a certain location (passed in), 4 buttons in majik array 
				//--for example-{ PlusX, MinusX, PlusY, MinusY
				placingTower = true;
				float fWidthThusFar = 0;
				float fExtraXValue = 0;
				float fYTravel = 1;
				//--Determine where to start (up or down, since it could fit on the side, but not on top
				if (ptLocation.Y > 340.0f)
				{
					//--Go Down
					fYTravel = -1.0f;
				}
				else
				{
					//--Go Up
					fYTravel = 1.0f;
				}
				//--Black crosshairs are for wanting to insert tower at this gameboard
				towerMenuCrosshairs = new CCSprite(GameVars.towerPlacementCrosshairs);
				towerMenuCrosshairs.Tag = (SafeTag(777));
				AddChild(towerMenuCrosshairs, 9000);
				towerMenuCrosshairs.Position = ptLocation;
				//--New design challenge #1170 is to automatically place towers in the array, and be able to avoidf ctring menus
				towerMenu = new CCMenu();
				int ii = 0, iLimit = level.towersStack.Count;
				//--for each tower of this specific tower type, we create a button, which
				//--then gets gathered together into a tower menu and displayed...
				foreach (List<TowerUpgrade> tower in level.towersStack)
				{
					//--If ther is at least 1 sprite in the nested array...
					if (tower.Count > 0)
					{
						//--This becomes a user of tower info query...
						//--Create this all in an initializer right on the spot
						//--To balance towerMenuPallet and the tower itself without ruining the alignment of the object, put tower pallet on
						//--first, then draw the actual tower sprite on top of the menuPallet, which looks like some sort of battery...
						//--So, remember, all nested arrays will have at least 1 object, and if they dont then
						CCSprite pTowerMenuNormal = new CCSprite(GameVars.towerMenuPallet);
						CCSprite pTowerMenuSelected = new CCSprite(GameVars.towerMenuPallet);
						//--Load the sprite (of the tower as how it looks but still preloaded on the menu pallet
						CCSprite pTowerMenuTower = new CCSprite(tower[0].towerFileName);
						//--Get the width of our background
						fWidthThusFar += pTowerMenuNormal.ContentSize.Width;
						//--Set the position of our tower inside the menu pallet
						pTowerMenuTower.Position = new CCPoint(pTowerMenuNormal.BoundingBox.Size.Width / 2.0f, pTowerMenuNormal.BoundingBox.Size.Height / 2.0f);
						//--Create the counter object... and yes, nested arrays come in handy as hell
						CCMenuItem towerMenuCounter = new CCMenuItem();
						TowerInfo towerInfo = new TowerInfo();
						towerInfo.indexToGameBoard = iGBIndexToBoard;
						towerInfo.m_ptLocation = ptLocation;
						//--Animate Proper
						pTowerMenuTower.Scale = 0.1f;
						pTowerMenuTower.Rotation = -180.0f;
						CCFiniteTimeAction zoomIn = new CCScaleTo(0.25f, 1.0f);
						CCFiniteTimeAction turnIn = new CCRotateTo(0.25f, 0.0f);
						pTowerMenuTower.RunAction(zoomIn);
						pTowerMenuTower.RunAction(turnIn);
						//--ASSIGN THE CORRECT TOWER INDEX INTO THE COUNTER FOR USE LATER...
						switch (ii)
						{
						case 0:
							towerMenuCounter = new CCMenuItemImage(pTowerMenuNormal, pTowerMenuSelected, pTowerMenuNormal, callbackSelectTowerA);
							towerMenuCounter.UserData = towerInfo;
							break;
						case 1:
							towerMenuCounter = new CCMenuItemImage(pTowerMenuNormal, pTowerMenuSelected, pTowerMenuNormal, callbackSelectTowerB);
							towerMenuCounter.UserData = towerInfo;
							break;
						case 2:
							towerMenuCounter = new CCMenuItemImage(pTowerMenuNormal, pTowerMenuSelected, pTowerMenuNormal, callbackSelectTowerC);
							towerMenuCounter.UserData = towerInfo;
							break;
						default:
							towerMenuCounter = new CCMenuItemImage(pTowerMenuNormal, pTowerMenuSelected, pTowerMenuNormal, callbackSelectTowerD);
							towerInfo.m_iTowerType = ii;
							towerMenuCounter.UserData = towerInfo;
							break;
						}//switch(ii)
						// CancelTowerPlacement finds the tower icon by tag 100 to animate it
						// closed.
						pTowerMenuTower.Tag = 100;
						//--Add the tower sprite to our counter menu object (so we can turn around and put that counter menu object in our buy menus etcetera as a menu
						towerMenuCounter.AddChild(pTowerMenuTower, 1000);
						//--ALlow them to buy the tower (shift real estate) or not...
						if (tower[0].price > money)
						{
							var pUnavailableSprite = new CCSprite(GameVars.towerPlacementUnavailable);
							pUnavailableSprite.Position = pTowerMenuTower.Position;
							towerMenuCounter.AddChild(pUnavailableSprite, 10);
							towerMenuCounter.Enabled = false;
						}
						//--Create the Upgrade Sell labels for each...
						CCSize szPallet = pTowerMenuNormal.BoundingBox.Size;
						// Buy prices get a "-" label, placed at the bottom edge of the pallet.
						CCSprite pMoneyLabel = AddMoneyLabel(tower[0].price, false, 1234);
						pMoneyLabel.Position = new CCPoint(pTowerMenuTower.Position.X, pTowerMenuTower.Position.Y - szPallet.Height / 2.0f);
						towerMenuCounter.AddChild(pMoneyLabel, 20);
						//--Remember that the outer loop cycles though tower types, and the inner loop cycles through the upgrade menus pallet
						towerMenu.AddChild(towerMenuCounter, 100, 0);
						//--Tower Gets moved one left depending on how long the previous trek is (because real estate is on x for this move)
						CCPoint ptChild = new CCPoint((-40 * (iLimit - 1) + (80 * ii)), (towerMenuCounter.Position.Y + 80.0f * fYTravel));
						towerMenuCounter.Position = ptChild;
						ii++;
					}
				}
				//--Process buttons movement to SQUARE offset tower menu  ...
				//--1) center width, so that you make it so that the leftmost and rightmost sides are equidistant from center
				if (fWidthThusFar / 2.0f > ptLocation.X)
				{
					//--currently hanging off the left of the screen
					fExtraXValue += fWidthThusFar / 2.0f - ptLocation.X;
				}
				if (ptLocation.X + (fWidthThusFar / 2.0f) > 800.0f)
				{
					//--currently hanging off the right of the screen
					fExtraXValue -= (ptLocation.X + (fWidthThusFar / 2.0f)) - 800.0f;
				}
				//--With this button, I know how many buttons are being used, so I can pass those params around
				int iPosition = 1;
				foreach (CCMenuItem child in towerMenu.Children)
				{
					//--TOWERS 1,2,4 INTO 3 HAVE THE SAME YPOS
					//--IF THIS IS IF, DO THIS, ELSE 5 IS CORRECT...
					if (iLimit == 3)
					{
						//--RIGHT aligned case
						if (iPosition == 1 || iPosition == 3)
						{
							//--MOVE TO BOTTOM
							CCPoint ptChild = child.Position;
							child.Position = new CCPoint(ptChild.X, ptChild.Y - (40.0f * fYTravel));
						}
					}
					else if (iLimit == 4)
					{
						if (iPosition == 1 || iPosition == 4)
						{
							CCPoint ptChild = child.Position;
							child.Position = new CCPoint(ptChild.X, ptChild.Y - (40.0f * fYTravel));
						}
					}
					else if (iLimit == 5)
					{
						if (iPosition == 1 || iPosition == 5)
						{
							CCPoint ptChild = child.Position;
							child.Position = new CCPoint(ptChild.X, ptChild.Y - (40.0f * fYTravel));
						}
						if (iPosition == 2 || iPosition == 4)
						{
							CCPoint ptChild = child.Position;
							child.Position = new CCPoint(ptChild.X, ptChild.Y - (20.0f * fYTravel));
						}
					}
					CCPoint ptTemp = new CCPoint(child.Position.X + fExtraXValue, child.Position.Y);
					child.Position = ptTemp;
					iPosition += 1;
				}
				towerMenu.Position = ptLocation;
				towerMenu.Tag = (SafeTag(2056));
				AddChild(towerMenu, 9000);
				//Do an animation for our towerMenu system, but dont expect it to work for buttons.
				towerMenu.Scale = 0;
				CCFiniteTimeAction easeOutDown = new CCEaseInOut(new CCScaleTo(0.25f, 1.0f, 1.0f), 2);
				towerMenu.RunAction(easeOutDown);
				//--Animate crosshairs
				float fSpeed = 0.25f;
				// The crosshairs pulse between grey and white, 0.25s each way, until they are
				// removed.
				CCFiniteTimeAction fadeIn = new CCTintTo(fSpeed, 128, 128, 128);  //--Fade in we mean that its gonna disappear using SkyNet
				CCFiniteTimeAction fadeOut = new CCTintTo(fSpeed, 255, 255, 255); //--Fade out as a turn it back to how it was...
				CCRepeatForever rep = new CCRepeatForever(new CCSequence(fadeIn, fadeOut));
				towerMenuCrosshairs.RunAction(rep);
			}
			catch (Exception e)
			{
				GameVars.LogError("PlaceTower", e.Message);
				// A failed build is torn down, so the player is not left in placing mode.
				CancelTowerPlacement();
				placingTower = false;
			}

		}

		public CCSprite AddMoneyLabel(int iMoney, bool bSell, int index)
		{
			try
			{
				int iMoneyTag = 100;
				//--Create our label for upgrade and sell answers!
				string sMoneySymbol = "";
				// Sale amounts are shown with "+" and costs with "-".
				if (bSell)
				{
					sMoneySymbol = "+";
				}
				else
				{
					sMoneySymbol = "-";
				}

				//--Get around being ugly and screwing someone who didnt pass a proper call
				if (iMoney == 0)
				{
					sMoneySymbol = "";
				}
				var sprite = new CCSprite(GameVars.moneyUpBackgroundGraphic);
				var coin = new CCSprite(GameVars.moneyUpCoinGraphic);
				sprite.Position = CCPoint.Zero;

				coin.Position = new CCPoint(-14f, 16f);
				// The coin takes tag 100. The returned sprite takes the caller's index as its tag.
				coin.Tag = iMoneyTag++;
				sprite.AddChild(coin, 1001);

				//--Create our label for upgrade and sell answers!
				var label = new CCLabel((sMoneySymbol + iMoney.ToString()), GameVars.standardLabelFontA, 16f, CCLabelFormat.SystemFont);

				label.Color = new CCColor3B(255, 255, 255);

				sprite.AddChild(label);
				label.Position = new CCPoint(sprite.BoundingBox.Size.Width / 2.0f, sprite.BoundingBox.Size.Height / 2.0f);

				sprite.Tag = index;
				return sprite;
			}
			catch (Exception e)
			{
				GameVars.LogError("AddMoneyLabel", e.Message);
				// A null return makes the caller's AddChild fail, which drops the caller into its
				// own catch.
				return null;
			}
		}

		/// <summary>
		/// Upgrades or sells a selected tower.
		/// </summary>
		/// <param name="ptLocation">Pt location.</param>
		/// <param name="iTowerIndexInList">I tower index in list.</param>
		/// <param name="iGameBoardIndex">I game board index.</param>
		/// <param name="iTowerType">I tower type.</param>
		public void UpgradeSellTower(CCPoint ptLocation, int iTowerIndexInList, int iGameBoardIndex, int iTowerType)
		{
			try
			{
				//--Remember, indexToLevel and iLevelIndex are different things...
				TowerInfo towerInfo = new TowerInfo();
				towerInfo.indexToGameBoard = iGameBoardIndex;
				towerInfo.m_ptLocation = ptLocation;
				towerInfo.m_iTowerType = iTowerType;
				towerInfo.m_iIndexInParentTowerList = iTowerIndexInList;
				// iTowerIndexInList indexes gameTowers directly, so it must be in range or the
				// whole menu is skipped.
				bool bCanUpgrade = gameTowers[iTowerIndexInList].CanUpgrade(this.money);
				CCSprite pUpgradePallet;
				CCSprite pSellPallet;
				if (bCanUpgrade)
				{
					pUpgradePallet = new CCSprite(GameVars.towerPlacementUpgradeYesArrow);
					pSellPallet = new CCSprite(GameVars.towerPlacementUpgradeYesArrow);
				}
				else
				{
					pUpgradePallet = new CCSprite(GameVars.towerPlacementUpgradeUnavailableArrow);
					pSellPallet = new CCSprite(GameVars.towerPlacementUpgradeUnavailableArrow);
				}
				//--Black crosshairs are for wanting to insert tower at this gameboard
				soundBoard.PlaySoundEffect(GameVars.towerPlacementSound);
				placingTower = true;
				towerMenuCrosshairsUpgradeSell = new CCSprite(GameVars.towerPlacementUpgradeSellTower);
				towerMenuCrosshairsUpgradeSell.Tag = (SafeTag(777));
				AddChild(towerMenuCrosshairsUpgradeSell, 9000);
				towerMenuCrosshairsUpgradeSell.Position = ptLocation;
				//--SPECIAL
				menuUpgradeSellTower = new CCMenu();
				CCSprite pFlashSprite = new CCSprite(GameVars.towerPlacementSellTower);
				CCSprite pFlashOverSpriteA = new CCSprite(GameVars.towerPlacementSellTower);
				//--Make sure we match at least a crosshair, which is sorta automatic...
				float fWidthPallet = pFlashSprite.BoundingBox.Size.Width / 2.0f;
				CCMenuItem pMenuUpgrade;
				if (bCanUpgrade)
				{
					pMenuUpgrade = new CCMenuItemImage(new CCSprite(GameVars.towerPlacementUpgradeYesArrow), new CCSprite(GameVars.towerPlacementUpgradeYesArrow), new CCSprite(GameVars.towerPlacementUpgradeYesArrow), callbackUpgradeTower);
				}
				else
				{
					// An unaffordable upgrade still shows its cost, but tapping it goes to
					// callbackDoNothing.
					pMenuUpgrade = new CCMenuItemImage(new CCSprite(GameVars.towerPlacementUpgradeUnavailableArrow), new CCSprite(GameVars.towerPlacementUpgradeUnavailableArrow), new CCSprite(GameVars.towerPlacementUpgradeUnavailableArrow), callbackDoNothing);
				}
				CCMenuItemImage menuSell = new CCMenuItemImage(new CCSprite(GameVars.towerPlacementSellTower), new CCSprite(GameVars.towerPlacementSellTower), new CCSprite(GameVars.towerPlacementSellTower), callbackSellTower);
				// Both buttons share one TowerInfo, so a change made through one is seen by the
				// other.
				menuSell.UserData = towerInfo;
				pMenuUpgrade.UserData = towerInfo;
				int iMenuUpgradeMoneyTag = 100;
				int iMoneyToText = gameTowers[iTowerIndexInList].GetNextUpgradeCost();
				// The upgrade label gets tag 100 and the sell label gets tag 101.
				pMenuUpgrade.AddChild(AddMoneyLabel(iMoneyToText, false, iMenuUpgradeMoneyTag++), 1005);

				iMoneyToText = gameTowers[iTowerIndexInList].GetNextSaleValue();
				menuSell.AddChild(AddMoneyLabel(iMoneyToText, true, iMenuUpgradeMoneyTag++), 1005);
				// Upgrade is tag 200 and sell is tag 201.
				pMenuUpgrade.Tag = (200);
				menuUpgradeSellTower.AddChild(pMenuUpgrade, 100, 0);
				menuSell.Tag = (201);
				menuUpgradeSellTower.AddChild(menuSell, 100, 0);
				menuUpgradeSellTower.Enabled = true;
				menuUpgradeSellTower.Position = ptLocation;
                CCPoint ptUpgradeButton = new CCPoint(0.0f, 80.0f);
                CCPoint ptSellButton = new CCPoint(0.0f, -80.0f);
                // The sell button goes 80 below the tower unless that would reach the bottom edge.
                // Example: Y 100 and half-width 30 give 100 - 30 - 80 = -10, so the sell button
                // moves to 80 right of the tower at the same height.
                if (ptLocation.Y - fWidthPallet - 80.0f <= 0.0f)
				{
					ptSellButton.Y = 0.0f;
					ptSellButton.X = 80.0f;
				}
				//--Upgrade Button
				pMenuUpgrade.Position = ptUpgradeButton;
				//--Sell Button
				menuSell.Position = ptSellButton;

				//--Animate crosshairs
				menuUpgradeSellTower.Tag = (SafeTag(2057));
				AddChild(menuUpgradeSellTower, 9000);
                // This pulse is slower than the placement crosshairs, at 1s each way.
                float fSpeed = 1.0f;
                var fadeToVisible = new CCTintTo(fSpeed, 128, 128, 128);
                var fadeVisible = new CCTintTo(fSpeed, 255, 255, 255);
                var repForever = new CCRepeatForever(new CCSequence(fadeToVisible, fadeVisible));
                towerMenuCrosshairsUpgradeSell.RunAction(repForever);
            }
            catch (Exception e)
            {
                GameVars.LogError("UpgradeSellTower", e.Message);
                CancelTowerPlacement();
                placingTower = false;
            }
        }
    }
    #endregion
}
