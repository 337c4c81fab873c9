/*
 * Builds the in-game banner menus of this CocosSharp layer and handles their taps: pause and hint
 * buttons, three power-up buttons with count labels, a pulsing rewarded-video button,
 * auto-upgrade, and placing, upgrading and selling towers. Menu items call back into the Action,
 * Do and callback methods, which change the shared money, power-up counts, gameTowers list and
 * board objects, then refresh the labels on screen. When a power-up count is zero, or the video
 * button is tapped, a RewardedVideoLayer is pushed instead. The tower actions end by clearing
 * placingTower and setting wasPerfomingTower. Most methods catch exceptions and log only the
 * message, so a failure part-way through keeps whatever state changes were already made.
 */
using CocosSharp;
using Jeepers.Model;
using Jeepers.Control;
using Jeepers.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.StoreReview;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
    partial class GameLayer : CCLayer
    {
        #region Game Menus

        /// <summary>
        /// Both items go into menuGameOptions through AddGameMenuItem, hint before pause, and are
        /// spaced 20 apart when aligned horizontally.
        /// </summary>
        public void AddPauseAndHintMenu()
        {
            try
            {
                CCSprite gameMenuBar = new CCSprite(GameVars.smallMenuBar);

                // Game Control Menu
                menuGameOptions = new CCMenu(null);
                Action<object> pauseCallBack = delegate (object obj)
                {
                    ActionPauseGame(obj);
                };

                Action<object> hintCallBack = delegate (object obj)
                {
                    ActionShowHint(obj);
                };

                AddGameMenuItem(GameVars.hintIcon, hintCallBack, 1);
                AddGameMenuItem(GameVars.pauseIcon, pauseCallBack, 2);
                menuGameOptions.Enabled = true;
                menuGameOptions.AlignItemsHorizontally(20);

                CCSize gameBoardSize = GameVars.gameBoardSize;
                // Bar and menu share this point, 65 in from the right edge and 30 below the top.
                // The bar is added at the background z-order so it draws beneath the buttons.
                CCPoint menuBarPosition = new CCPoint(gameBoardSize.Width - 65, gameBoardSize.Height - 30);
                this.AddChild(gameMenuBar, (int)GameProperty.BANNER_MENU_BACKGROUND_ZORDER);
                this.AddChild(menuGameOptions, (int)GameProperty.BANNER_MENU_ZORDER);

                gameMenuBar.Position = menuBarPosition;
                menuGameOptions.Position = menuBarPosition;
            }
            catch (Exception ex)
            {

                GameVars.LogError("AddPauseAndHintMenu", ex.Message);
            }
        }

        /// <summary>
        /// The same sprite instance is passed as the normal, selected and disabled image, so the
        /// button looks the same in every state. The menu sits at x 230 near the top at z-order
        /// 6001 and pulses through an action from Animator that runs on the whole menu.
        /// </summary>
        public void AddRewardedVideoMenu()
        {
            try
            {
                CCSprite watchVideoMenuBar = new CCSprite(GameVars.watchForRewardsMenuGraphic);
                watchVideoMenuBar.Tag = 100;

                // Game Control Menu
                menuRewardedVideo = new CCMenu(null);
                CCMenuItem item = new CCMenuItemImage(watchVideoMenuBar, watchVideoMenuBar, watchVideoMenuBar, ActionRewardedVideoMenu);
                menuRewardedVideo.AddChild(item);

                menuRewardedVideo.AlignItemsHorizontally(5);

                this.AddChild(menuRewardedVideo, 6001);
                menuRewardedVideo.Position = new CCPoint(230, GameVars.gameBoardSize.Height - 30);

                Animator animator = new Animator();
                menuRewardedVideo.RunAction(animator.GetPulseActionEase());

            }
            catch (Exception ex)
            {
                GameVars.LogError("AddRewardedVideoMenu", ex.Message);
            }
        }

        // CallBack
        public void ActionRewardedVideoMenu(object caller)
        {
            // Opens the rewarded-video screen as a pushed scene. The power-up buttons make the
            // same call when their count is zero.
            GameController.PushSceneUsingLayer(new RewardedVideoLayer());
        }

        /// <summary>
        /// Creates one count label per power-up (bomb, sticky, freeze) and attaches each label to
        /// its menu item. The menu and the large bar are then placed 240 in from the right edge and
        /// 30 below the top.
        /// </summary>
        public void AddPowerUpMenu()
        {
            try
            {
                CCSprite gameMenuBar = new CCSprite(GameVars.largeMenuBar);

                bombsPowerUpsLabel = new CCLabel("x 0", GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
                stickyPowerUpsLabel = new CCLabel("x 0", GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
                freezePowerUpsLabel = new CCLabel("x 0", GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
                bombsPowerUpsLabel.Color = new CCColor3B(192, 192, 0);
                stickyPowerUpsLabel.Color = new CCColor3B(192, 192, 0);
                freezePowerUpsLabel.Color = new CCColor3B(192, 192, 0);

                // Game Control Menu
                menuGamePowerUps = new CCMenu(null);

                AddGamePowerUpMenuItem(GameVars.bombPowerUpIcon, DoBombsPowerUp, 1);
                AddGamePowerUpMenuItem(GameVars.stickyPowerUpIcon, DoGluePowerUp, 2);
                AddGamePowerUpMenuItem(GameVars.freezePowerUpIcon, DoIcePowerUp, 3);

                // The labels become children of the menu items, so this offset is relative to each
                // item rather than to the layer. All three labels use the same offset.
                CCPoint powerUpLabelOffset = new CCPoint(20, 5);
                bombsPowerUpsLabel.Position = powerUpLabelOffset;
                stickyPowerUpsLabel.Position = powerUpLabelOffset;
                freezePowerUpsLabel.Position = powerUpLabelOffset;

                // The items are looked up again by the numbers passed to AddGamePowerUpMenuItem
                // above. If a lookup finds no child, the call on it throws, the catch logs it, and
                // the menu is never added to the layer.
                menuGamePowerUps.GetChildByTag(1).AddChild(bombsPowerUpsLabel, 0);
                menuGamePowerUps.GetChildByTag(2).AddChild(stickyPowerUpsLabel, 0);
                menuGamePowerUps.GetChildByTag(3).AddChild(freezePowerUpsLabel, 0);

                menuGamePowerUps.Enabled = true;
                menuGamePowerUps.AlignItemsHorizontally(25);

                CCSize gameBoardSize = GameVars.gameBoardSize;
                CCPoint menuBarPosition = new CCPoint(gameBoardSize.Width - 240, gameBoardSize.Height - 30);
                this.AddChild(gameMenuBar, (int)GameProperty.BANNER_MENU_BACKGROUND_ZORDER);
                this.AddChild(menuGamePowerUps, (int)GameProperty.BANNER_MENU_ZORDER);
                menuGamePowerUps.Position = menuBarPosition;
                gameMenuBar.Position = menuBarPosition;
            }
            catch (Exception ex)
            {
                GameVars.LogError("AddPowerUpMenu", ex.Message);
            }

        }

        /// <summary>
        /// Spends money upgrading towers in order of cheapest next upgrade. It then reports one of
        /// three outcomes with a sound and a comic graphic at the board centre.
        /// </summary>
        public void menuCallbackAutoUpgrade(object pSender)
        {
            try
            {
                // An open placement menu is closed first, because placingTower is then held true
                // for the whole upgrade pass.
                if (placingTower == true) HideTowerMenus();

                placingTower = true;
                bool bSuccess = false;
                bool bCanUpgrade = false;
                level.gameBoard.ReInitializeGameObjects();

                // Sorts gameTowers itself, not a copy, in ascending order of next upgrade cost, so
                // the cheaper upgrades are attempted first.
                gameTowers.Sort(new Comparison<Tower>
                (
                     (o1, o2) => o1.GetNextUpgradeCost().CompareTo(o2.GetNextUpgradeCost())
                )
                     );

                for (int i = 0; i < gameTowers.Count; i++)
                {

                    if (i < gameTowers.Count)
                    {
                        // A tower qualifies only if CanUpgrade accepts the current money, the
                        // tower is not sold and its sprite is visible.
                        bool bItemCanUpgrade = (gameTowers[i].CanUpgrade(money) && (!gameTowers[i].isTowerSold) && gameTowers[i].towerSprite.Visible);
                        int price = gameTowers[i].GetNextUpgradeCost();
                        if (bItemCanUpgrade == true)
                        {
                            bCanUpgrade = true;
                            // The affordability test is strict. With money 300 and a price of 300,
                            // the tower sets bCanUpgrade but is not upgraded, so if no other tower
                            // is upgraded the player sees the need-more-money graphic.
                            if (money > price)
                            {

                                AutoUpgradeTower(i, gameTowers[i].typeTag);
                                bSuccess = true;
                            }
                        }
                    }
                }

                CCPoint gameBoardCenter = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
                // The outcomes are: at least one upgrade was done; some tower qualified but none
                // was bought; or no tower qualified at all.
                if (bCanUpgrade == true)
                {
                    if (bSuccess == true)
                    {
                        soundBoard.PlaySoundEffect(GameVars.autoUpgradeYesSound);

                        // The first-upgrade message appears only once, because the flag is cleared
                        // before the message is shown.
                        if (GameStateManager.firstAutoUpgrade)
                        {
                            GameStateManager.firstAutoUpgrade = false;
                            string strTitle = "First Auto Upgrade!!!";
                            string strBody = "You've earned an Auto Upgrade by collecting coins.  Tap the red pulsating Auto Upgrade button in the lower left-hand corner of the screen to upgrade towers quickly.";
                            GameUtils.ShowInGameMessage(strTitle, strBody);
                        }
                        ShowPowerUp(GameVars.comicTowersAutoUpgradedGraphic, gameBoardCenter, 1.25f);
                    }
                    else
                    {
                        soundBoard.PlaySoundEffect(GameVars.autoUpgradeNoSound);
                        ShowPowerUpFlash(GameVars.comicNeedMoreMoneyGraphic, gameBoardCenter);
                    }
                }
                else
                {
                    soundBoard.PlaySoundEffect(GameVars.autoUpgradeNoSound);
                    ShowPowerUpFlash(GameVars.comicNoMoreUpgradesGraphic, gameBoardCenter);
                }

                placingTower = false;
                wasPerfomingTower = true;
            }
            catch (Exception e)
            {
                // On failure the placement is cancelled and placingTower is reset, so the layer is
                // not left with the flag set.
                GameVars.LogError("menuCallbackAutoUpgrade", e.Message);
                CancelTowerPlacement();
                placingTower = false;
            }
        }

        /// <summary>
        /// Returns the foreground power-up bar's scaled width as a fraction of the background
        /// bar's: 50 over 200 gives 0.25. A zero-width background, or any failure such as a missing
        /// bar child, yields 1.0.
        /// </summary>
        public float GetTapperPowerUpPercentage()
        {
            try
            {
                float shrinkingIndicatorWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;
                float shrinkingIndicatorMaxWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_BACKGROUND).ScaledContentSize.Width;

                if (shrinkingIndicatorMaxWidth == 0)
                {
                    return 1.0f;
                }
               
                return shrinkingIndicatorWidth / shrinkingIndicatorMaxWidth;

            }
            catch (Exception ex)
            {
                GameVars.LogError("GetTapperPowerUpPercentage", ex.Message);
                return 1.0f;
            }
        }

        /// <summary>
        /// Turns the same fraction into a multiplier of 1 plus fraction times counter: a fraction
        /// of 0.25 with counter 4 gives 2.0. A zero-width background or any failure returns 1.0,
        /// the same result as an empty foreground.
        /// </summary>
        public float GetTapperPowerUpPercentage(float counter)
        {
            try
            {
                float shrinkingIndicatorWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;
                float shrinkingIndicatorMaxWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_BACKGROUND).ScaledContentSize.Width;

                if (shrinkingIndicatorMaxWidth == 0)
                {
                    return 1.0f;
                }
                
                return 1.0f + (shrinkingIndicatorWidth / shrinkingIndicatorMaxWidth * counter);

            }
            catch (Exception ex)
            {
                GameVars.LogError("GetTapperPowerUpPercentage", ex.Message);
                return 1.0f;
            }
        }

        /// <summary>
        /// Grows the foreground power-up bar by 0.2 in ScaleX per tap. The tapper sound plays on
        /// every tap, even when the bar no longer grows.
        /// </summary>
        public void menuCallbackPowerUpTapper(object pSender)
        {
            try
            {
                float percentToAdd = 0.2f;
                // The test reduces to ScaleX <= 3.0, so growth stops once the scale passes 3.0.
                // From 3.0, one more tap lifts it to about 3.2.
                if (this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaleX + percentToAdd <= (3.0f + percentToAdd))
                {
                    // The width is read before and after scaling so the bar can be shifted by half
                    // of what it gained.
                    float availableWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;
                    this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaleX += percentToAdd;
                    float availableScaledWidth = this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).ScaledContentSize.Width;

                    CCPoint actualPosition = this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).Position;
                    // The shift is applied to Y. If the unscaled content is 100 wide, going from
                    // scale 1.0 to 1.2 widens the bar from 100 to 120 and moves it up by 10.
                    actualPosition = new CCPoint(actualPosition.X, actualPosition.Y + ((availableScaledWidth - availableWidth) / 2));

                    this.GetChildByTag((int)GameProperty.POWERUP_BAR_FOREGROUND).Position = actualPosition;
                }
                
                // sound effect
                soundBoard.PlaySoundEffect(GameVars.powerUpTapperSound);
            }
            catch (Exception ex)
            {
                GameVars.LogError("menuCallbackPowerUpTapper", ex.Message);
            }
        }

        /// <summary>
        /// Reports whether any tower could be upgraded now. The first time, the result is held back
        /// until money passes 3000.
        /// </summary>
        public bool CheckAutoUpgrade()
        {
            try
            {
                bool bUpgradeAvailable = false;
                level.gameBoard.ReInitializeGameObjects();
                // The loop runs over the board's tower-slot count but also checks
                // gameTowers.Count, so only positions below both counts are examined.
                for (int i = 0; i < level.gameBoard.m_lstTowerIndices.Count; i++)
                {
                    if (i < gameTowers.Count)
                    {
                        bool bItemCanUpgrade = (gameTowers[i].CanUpgrade(money) && (!gameTowers[i].isTowerSold) && gameTowers[i].towerSprite.Visible);
                        int price = gameTowers[i].GetNextUpgradeCost();
                        // Here money equal to the price counts, while menuCallbackAutoUpgrade
                        // needs money strictly greater than the price.
                        if (bItemCanUpgrade == true && money >= price)
                        {
                            bUpgradeAvailable = true;
                        }
                    }
                }

                // While firstAutoUpgrade is set, the result is forced to false. Money 3000 returns
                // false; money 3001 clears the flag, shows the message once and returns true even
                // if no tower qualified.
                if (GameStateManager.firstAutoUpgrade)
                {
                    bUpgradeAvailable = false;
                    if (money > 3000)
                    {

                        GameStateManager.firstAutoUpgrade = false;
                        string strTitle = "First Auto Upgrade!!!";
                        string strBody = "You've earned an Auto Upgrade by collecting coins.  Tap the red Auto Upgrade button in the lower left of the gameboard to upgrade towers quickly.";
                        GameUtils.ShowInGameMessage(strTitle, strBody);
                        bUpgradeAvailable = true;
                    }
                }

                return bUpgradeAvailable;
            }
            catch (Exception ex)
            {
                GameVars.LogError("CheckAutoUpgrade", ex.Message);
                // Any exception is reported as no upgrade being available.
                return false;
            }
        }



        #endregion

        #region Call Backs

        /// <summary>
        /// Plays the pause sound and pushes a new scene holding a PauseMenuLayer. Pushing keeps
        /// this layer's scene on the director's stack beneath it.
        /// </summary>
        public void ActionPauseGame(object pSender)
        {
            // Play submit sound
            soundBoard.PlaySoundEffect(GameVars.pauseGameSound);

            CCLayer pause = new PauseMenuLayer();
            CCScene scene = new CCScene(this.GameView);
            scene.AddChild(pause);

            // Push scene
            Director.PushScene(scene);
        }

        /// <summary>
        /// Follows the same pattern as ActionPauseGame, but with a HintMenuLayer; it plays the same
        /// pause sound.
        /// </summary>
        public void ActionShowHint(object pSender)
        {
            // Play submit sound
            soundBoard.PlaySoundEffect(GameVars.pauseGameSound);

            CCLayer hint = new HintMenuLayer();
            CCScene scene = new CCScene(this.GameView);
            scene.AddChild(hint);

            // Push scene
            Director.PushScene(scene);
        }

        /// <summary>
        /// Uses one bomb power-up if any remain: it decrements the count, puts the new number on
        /// the label, destroys all creatures and shows the boom graphic at the board centre. With a
        /// count of zero it opens the rewarded-video screen instead.
        /// </summary>
        public void DoBombsPowerUp(object pSender)
        {
            try
            {
                if (boomPowerUps > 0)
                {
                    boomPowerUps--;
                    bombsPowerUpsLabel.Text = boomPowerUps.ToString();

                    PowerUpDestroyAllCreatures();
                    CCPoint gameBoardCenter = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
                    ShowPowerUp(GameVars.comicBoomGraphic, gameBoardCenter, 1.25f);
                }
                else
                {
                    GameController.PushSceneUsingLayer(new RewardedVideoLayer());
                }
            }
            catch (Exception ex)
            {
                GameVars.LogError("DoBombsPowerUp", ex.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as DoBombsPowerUp for the sticky count, gluing creatures through
        /// PowerUpGlueAllCreatures. It also plays the splat sound, which the bomb and freeze
        /// methods do not play here.
        /// </summary>
        public void DoGluePowerUp(object pSender)
        {
            try
            {
                if (stickyPowerUps > 0)
                {
                    stickyPowerUps--;
                    stickyPowerUpsLabel.Text = stickyPowerUps.ToString();

                    PowerUpGlueAllCreatures();
                    CCPoint gameBoardCenter = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
                    soundBoard.PlaySoundEffect(GameVars.powerUpSplatSound);
                    ShowPowerUp(GameVars.comicSplatGraphic, gameBoardCenter, 1.25f);
                }
                else
                {
                    GameController.PushSceneUsingLayer(new RewardedVideoLayer());
                }
            }
            catch (Exception ex)
            {
                GameVars.LogError("DoGluePowerUp", ex.Message);
            }
        }

        /// <summary>
        /// Follows the same flow for the freeze count, calling PowerUpFreezeAllCreatures and
        /// showing the chill graphic.
        /// </summary>
        public void DoIcePowerUp(object pSender)
        {
            try
            {
                if (freezePowerUps > 0)
                {
                    freezePowerUps--;
                    freezePowerUpsLabel.Text = freezePowerUps.ToString();

                    PowerUpFreezeAllCreatures();
                    CCPoint gameBoardCenter = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
                    ShowPowerUp(GameVars.comicChillGraphic, gameBoardCenter, 1.25f);
                }
                else
                {
                    GameController.PushSceneUsingLayer(new RewardedVideoLayer());
                }
            }
            catch (Exception ex)
            {
                GameVars.LogError("DoIcePowerUp", ex.Message);
            }
        }

        /// <summary>
        /// Completes an asynchronous message box and then resumes play.
        /// </summary>
        public void callbackJeepersHint(IAsyncResult ar)
        {
            // The cheat code is cleared before the try, so it is reset even when ending the box
            // fails.
            GameVars.cheatCode = "";
            try
            {
                // If this throws, ResumeGame is skipped. Only InvalidOperationException is caught,
                // so any other exception leaves the method.
                Guide.EndShowMessageBox(ar);
                ResumeGame();
            }
            catch (InvalidOperationException ex)
            {
                GameVars.LogError("callbackJeepersHint", ex.Message);
            }
        }
        #endregion

        #region Towers

        /// <summary>
        /// Builds a tower of the given type with a new list of TowerUpgrade objects constructed
        /// from the level's entries for that type, so adding to or removing from the tower's list
        /// leaves level.towersStack untouched. A type with no entry in towersStack throws here, and
        /// the exception is caught only by the caller.
        /// </summary>
        public Tower CreateLevelTower(int iTowerType, CCPoint ptHomePoint, int iGameboardIndex)
        {
            List<TowerUpgrade> towerList = new List<TowerUpgrade>();

            foreach (TowerUpgrade upgrade in level.towersStack[iTowerType])
            {
                TowerUpgrade tmp = new TowerUpgrade(upgrade);
                towerList.Add(tmp);
            }
            return new Tower(iTowerType, ptHomePoint, towerList, iGameboardIndex, false, 0);
        }

        /// <summary>
        /// Callbacks A, B and C overwrite the type on the TowerInfo attached to the tapped item
        /// with 0, 1 or 2, so that object keeps the last type chosen. callbackSelectTowerD uses
        /// whatever type the object already holds.
        /// </summary>
        public void callbackSelectTowerA(object pSender)
        {
            TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;
            towerInfo.m_iTowerType = 0;
            SelectTower(towerInfo.m_iTowerType, towerInfo.m_ptLocation, towerInfo.indexToGameBoard);
        }

        public void callbackSelectTowerB(object pSender)
        {
            TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;
            towerInfo.m_iTowerType = 1;
            SelectTower(towerInfo.m_iTowerType, towerInfo.m_ptLocation, towerInfo.indexToGameBoard);
        }

        public void callbackSelectTowerC(object pSender)
        {
            TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;
            towerInfo.m_iTowerType = 2;
            SelectTower(towerInfo.m_iTowerType, towerInfo.m_ptLocation, towerInfo.indexToGameBoard);
        }

        public void callbackSelectTowerD(object pSender)
        {
            TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;
            SelectTower(towerInfo.m_iTowerType, towerInfo.m_ptLocation, towerInfo.indexToGameBoard);
        }

        /// <summary>
        /// Places a new tower at upgrade level 0 if money covers its first price. Either way, the
        /// tower menus are hidden and the placement flags are reset.
        /// </summary>
        public void SelectTower(int iType, CCPoint location, int gameBoardIndex)
        {
            try
            {
                Tower tmpTower = CreateLevelTower(iType, location, gameBoardIndex);

                CCSprite tmpSprite = new CCSprite(tmpTower.upgrades[0].towerFileName);
                CCSprite tmpTurretBaseSprite = new CCSprite(tmpTower.upgrades[0].turretBaseFileName);

                tmpTower.towerSprite = tmpSprite;
                tmpTower.InitializeLightning();

                // With too little money nothing is placed or charged, and the code falls through
                // to hide the menus.
                if (money < tmpTower.upgrades[0].price)
                {
                    // not enough money
                }
                else
                {
                    tmpTower.towerSprite.Position = new CCPoint(location.X, location.Y);
                    tmpTower.turretBaseSprite.Position = location;

                    // towerIndex is read and then incremented here, so the base uses the next
                    // value. With towerIndex 5, the sprite tag is built from 90005, the base tag
                    // from 100006, and the board's indexToParent below is 90006.
                    tmpTower.towerSprite.Tag = SafeTag(90000 + towerIndex++);
                    // The tower sprite draws at z-order 8001, above its base at 4900.
                    this.AddChild(tmpTower.towerSprite, 8001);

                    tmpTower.turretBaseSprite.Tag = SafeTag(100000 + towerIndex);
                    this.AddChild(tmpTower.turretBaseSprite, 4900);

                    money -= tmpTower.upgrades[0].price;
                    moneyLabel.Text = money.ToString();
                    gameTowers.Add(tmpTower);

                    // show that you spend money
                    int tmpInt = tmpTower.upgrades[0].price;
                    // false here goes with money spent; the sell methods pass true when money is
                    // added.
                    ShowMoneyUp(location, tmpInt, false);
                    // The placement sound plays only when its name is longer than two characters.
                    if (tmpTower.upgrades[0].towerPlacementSound.Length > 2) soundBoard.PlaySoundEffect(tmpTower.upgrades[0].towerPlacementSound);
                    ShowPowerUp(tmpTower.upgrades[0].towerPlacementGraphic, GameVars.gameBoardCenter, 1.25f);

                    // kill the boulder
                    level.gameBoard.gameBoardObjects[gameBoardIndex].towerExists = true;
                    level.gameBoard.gameBoardObjects[gameBoardIndex].indexToParent = (90000 + towerIndex);

                }
                HideTowerMenus();

                placingTower = false;
                wasPerfomingTower = true;

                // During the first-run roadblock tutorial, a pointer animation tagged 595 is shown
                // at the board object for roadblockIndices[6], so that entry must exist. Any
                // earlier pointer with that tag is removed first, so only one is on screen.
                if (GameStateManager.firstRunRoadblock)
                {
                    if (GetChildByTag(595) != null) this.RemoveChild(GetChildByTag(595), true);
                    ShowTrainingMenu((int)TrainingMenuTypes.Roadblock);
                    Creature pointer = new Creature("training_pointer_anim", 10, "", 0.25f);
                    pointer.creature.Tag = 595;
                    this.AddChild(pointer.creature, 6000);
                    pointer.creature.Position = level.gameBoard.gameBoardObjects[level.gameBoard.roadblockIndices[6]].pos;
                }
            }
            catch (Exception e)
            {
                GameVars.LogError("SelectTower", e.Message);
            }
        }

        /// <summary>
        /// Moves a placed tower to its next upgrade level. It replaces the tower's sprite and
        /// bullet from the level's table and charges the price of the new level.
        /// </summary>
        public void callbackUpgradeTower(object pSender)
        {
            try
            {
                TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;
                int iIndexInParentTowerList = towerInfo.m_iIndexInParentTowerList;
                int iTowerType = towerInfo.m_iTowerType;
                int indexToGameBoard = towerInfo.indexToGameBoard;

                gameTowers[iIndexInParentTowerList].ResetPlaySoundFlags();
                CCPoint tmpPoint = level.gameBoard.gameBoardObjects[indexToGameBoard].pos;

                // upgradeIndex is advanced before the lookups. If the new index is past the end of
                // the level's list, the exception is logged with the index already moved on.
                int newUpgradeIndex = ++gameTowers[iIndexInParentTowerList].upgradeIndex;

                string towerSpriteFileName = level.towersStack[iTowerType][newUpgradeIndex].towerFileName;
                string bulletFileName = level.towersStack[iTowerType][newUpgradeIndex].bulletFileName;

                // The old sprite is hidden rather than removed. The replacement is added at
                // z-order 8000 at the board object's position.
                gameTowers[iIndexInParentTowerList].towerSprite.Visible = false;
                gameTowers[iIndexInParentTowerList].towerSprite = new CCSprite(towerSpriteFileName);
                gameTowers[iIndexInParentTowerList].towerSprite.Visible = true;
                gameTowers[iIndexInParentTowerList].towerSprite.Position = tmpPoint;
                this.AddChild(gameTowers[iIndexInParentTowerList].towerSprite, 8000);

                gameTowers[iIndexInParentTowerList].bulletFileName = bulletFileName;
                gameTowers[iIndexInParentTowerList].InitializeLightning();

                // The price comes from the tower's own upgrade list, while the sprite and bullet
                // names come from level.towersStack. Both are indexed by the new level.
                int upgradeCost = gameTowers[iIndexInParentTowerList].upgrades[newUpgradeIndex].price;
                money -= upgradeCost;
                moneyLabel.Text = money.ToString();
                ShowMoneyUp(gameTowers[iIndexInParentTowerList].towerSprite.Position, upgradeCost, false);

                HideTowerMenus();

                placingTower = false;
                wasPerfomingTower = true;
            }
            catch (Exception e)
            {
                GameVars.LogError("callbackUpgradeTower", e.Message);
            }
        }

        public void callbackDoNothing(object pSender)
        {
        }

        /// <summary>
        /// Sells one tower for the price of the level it is at. The tower is then hidden and marked
        /// sold, and its board slot is freed.
        /// </summary>
        public void callbackSellTower(object pSender)
        {
            try
            {
                TowerInfo towerInfo = (TowerInfo)((CCMenuItem)pSender).UserData;

                // This is a post-increment: with upgradeIndex 1, the refund is upgrades[1].price
                // and upgradeIndex becomes 2.
                int iUpgradeIndex = gameTowers[towerInfo.m_iIndexInParentTowerList].upgradeIndex++; // this is used for the sell price

                gameTowers[towerInfo.m_iIndexInParentTowerList].towerSprite.Visible = false;
                gameTowers[towerInfo.m_iIndexInParentTowerList].turretBaseSprite.Visible = false;
                gameTowers[towerInfo.m_iIndexInParentTowerList].isTowerSold = true;
                level.gameBoard.gameBoardObjects[towerInfo.indexToGameBoard].towerExists = false;
                gameTowers[towerInfo.m_iIndexInParentTowerList].ResetPlaySoundFlags();

                money += gameTowers[towerInfo.m_iIndexInParentTowerList].upgrades[iUpgradeIndex].price;
                moneyLabel.Text = money.ToString();
                // The sprite is hidden but keeps its position, so the money effect still appears
                // where the tower stood.
                ShowMoneyUp(gameTowers[towerInfo.m_iIndexInParentTowerList].towerSprite.Position, gameTowers[towerInfo.m_iIndexInParentTowerList].upgrades[iUpgradeIndex].price, true);

                HideTowerMenus();

                placingTower = false;
                wasPerfomingTower = true;
            }
            catch (Exception e)
            {
                GameVars.LogError("callbackSellTower", e.Message);
            }
        }

        /// <summary>
        /// Sells every tower not yet sold, each for the price of its current level, using the same
        /// post-increment as callbackSellTower. It plays no sound and hides no menus.
        /// </summary>
        public void PowerUpSellTowers()
        {
            try
            {
                placingTower = true;
                level.gameBoard.ReInitializeGameObjects();
                for (int i = 0; i < gameTowers.Count; i++)
                {
                    int index = gameTowers[i].gameBoardIndex;

                    if (!gameTowers[i].isTowerSold)
                    {
                        int iUpgradeIndex = gameTowers[i].upgradeIndex++; // this is used for the sell price

                        gameTowers[i].towerSprite.Visible = false;
                        gameTowers[i].turretBaseSprite.Visible = false;
                        gameTowers[i].isTowerSold = true;
                        money += gameTowers[i].upgrades[iUpgradeIndex].price;
                        moneyLabel.Text = money.ToString();


                        ShowMoneyUp(gameTowers[i].towerSprite.Position, gameTowers[i].upgrades[iUpgradeIndex].price, true);
                    }
                    // This runs for every tower, including ones sold earlier, so every slot any
                    // listed tower held is marked free.
                    level.gameBoard.gameBoardObjects[index].towerExists = false;
                }
                placingTower = false;
                wasPerfomingTower = true;
            }
            catch (Exception e)
            {
                GameVars.LogError("PowerUpSellTowers", e.Message);
                CancelTowerPlacement();
                placingTower = false;
            }
        }

        /// <summary>
        /// Sells one tower for a tenth of GetNextSaleValue and returns its board position, or (0,
        /// 0) on failure.
        /// </summary>
        public CCPoint PowerUpSellSingleTower(int iTowerIndex)
        {
            try
            {
                placingTower = true;
                level.gameBoard.ReInitializeGameObjects();
                int boardIndex = gameTowers[iTowerIndex].gameBoardIndex;
                CCPoint position = new CCPoint(level.gameBoard.gameBoardObjects[boardIndex].pos.X, level.gameBoard.gameBoardObjects[boardIndex].pos.Y);
                gameTowers[iTowerIndex].towerSprite.Visible = false;
                gameTowers[iTowerIndex].turretBaseSprite.Visible = false;
                gameTowers[iTowerIndex].isTowerSold = true;
                soundBoard.PlaySoundEffect(GameVars.moneyUpSound);
                // The cast truncates the amount: a sale value of 455 gives 45.5, which becomes 45.
                money += (int)(gameTowers[iTowerIndex].GetNextSaleValue() * .1);
                moneyLabel.Text = money.ToString();

                level.gameBoard.gameBoardObjects[boardIndex].towerExists = false;

                placingTower = false;
                wasPerfomingTower = true;

                return position;
            }
            catch (Exception e)
            {
                GameVars.LogError("PowerUpSellSingleTower", e.Message);
                CancelTowerPlacement();
                placingTower = false;
                return new CCPoint(0, 0);
            }
        }

        /// <summary>
        /// Fills every tower slot on the board with a type-0 tower already at upgrade level 2. Each
        /// tower has isTowerUp set and 100 allowable bullets, and no money is deducted.
        /// </summary>
        public void PowerUpPutTowers()
        {
            try
            {
                for (int i = 0; i < level.gameBoard.m_lstTowerIndices.Count; i++)
                {
                    int index = level.gameBoard.m_lstTowerIndices[i];
                    CCPoint position = level.gameBoard.gameBoardObjects[index].pos;

                    Tower tmpTower = CreateLevelTower(0, position, index);

                    // Index 2 is the third entry, so the level's type-0 list needs at least three
                    // entries. Otherwise the exception stops the loop, and the towers already
                    // placed stay.
                    CCSprite tmpSprite = new CCSprite(tmpTower.upgrades[2].towerFileName);
                    CCSprite tmpTurretBaseSprite = new CCSprite(tmpTower.upgrades[2].turretBaseFileName);


                    tmpTower.bulletStrength = tmpTower.upgrades[2].bulletStrength;
                    tmpTower.bulletFileName = tmpTower.upgrades[2].bulletFileName;
                    tmpTower.upgradeIndex = 2;
                    tmpTower.towerSprite = tmpSprite;

                    // The tower sprite sits 10 below the slot point while the base stays on it.
                    // Here the base is added at z-order 8000, just under the tower at 8001.
                    tmpTower.towerSprite.Position = new CCPoint(position.X, position.Y - 10);
                    tmpTower.turretBaseSprite.Position = position;

                    tmpTower.isTowerUp = true;
                    tmpTower.allowableBulletsToFire = 100;


                    // Uses the same tag scheme as SelectTower: the base and indexToParent take the
                    // value after the increment.
                    tmpTower.towerSprite.Tag = SafeTag(90000 + towerIndex++);
                    this.AddChild(tmpTower.towerSprite, 8001);

                    tmpTower.turretBaseSprite.Tag = SafeTag(100000 + towerIndex);
                    this.AddChild(tmpTower.turretBaseSprite, 8000);


                    gameTowers.Add(tmpTower);

                    // show that you spend money
                    int tmpInt = tmpTower.upgrades[2].price;
                    // The level-2 price is shown as spent, although money is not changed in this
                    // method.
                    ShowMoneyUp(position, tmpInt, false);
                    // kill the boulder
                    level.gameBoard.gameBoardObjects[index].towerExists = true;
                    level.gameBoard.gameBoardObjects[index].indexToParent = (90000 + towerIndex);
                }

                // The flags are set only when the whole loop succeeds.
                placingTower = false;
                wasPerfomingTower = true;
            }
            catch (Exception e)
            {
                GameVars.LogError("PowerUpPutTowers", e.Message);
            }
        }

        /// <summary>
        /// Glues every creature that is not destroyed, not a roadblock type, not frozen and not a
        /// boss. Each one is switched to a glued path and given the glue animation, a splat blotch
        /// and a glue counter of 8.
        /// </summary>
        public void PowerUpGlueAllCreatures()
        {
            try
            {
                for (int creatureIndex = 0; creatureIndex < gameCreatures.Count; ++creatureIndex)
                {

                    if (!gameCreatures[creatureIndex].m_bDestroyed && !gameCreatures[creatureIndex].m_bIsRoadBlockType && !gameCreatures[creatureIndex].m_bFrozen && !gameCreatures[creatureIndex].m_bIsBoss)
                    {
                        int iCurrentBoardIndex = GetGameboardIndexFromLocation(gameCreatures[creatureIndex].creature.Position);
                        int iGluedPathStartIndex = GetGluedPathStartIndex(iCurrentBoardIndex);
                        List<int> gluedPathIndices = GetGluedPathIndices(iGluedPathStartIndex);

                        // A board index or path start of 0, or an empty path, leaves the creature
                        // unglued. So a creature whose board index comes back as 0 is skipped.
                        if (iCurrentBoardIndex != 0 && iGluedPathStartIndex != 0 && gluedPathIndices.Count > 0)
                        {
                            // 0.125 is passed where AdjustCreatureSpeed passes its
                            // fSpeedMultiplier argument.
                            SetCreaturesTravelPath(creatureIndex, gluedPathIndices, .125f);
                            CCSize size = gameCreatures[creatureIndex].creature.ContentSize;

                            // add a sticky graphic
                            gameCreatures[creatureIndex].m_bGlued = true;
                            AddSpriteAnimEffect("glue_bottom_anim", 12, 3, gameCreatures[creatureIndex].creature.ZOrder + 5, gameCreatures[creatureIndex].creature, GLUE_BOTTOM_INDEX);
                            CCSprite gluedBlotch = new CCSprite(GameVars.creatureSplatGraphic);
                            // The animation and the blotch carry the glue tags, so they can be
                            // found on the creature later. The blotch is centred using half the
                            // content size, and the animation draws 5 above the creature's
                            // z-order.
                            gluedBlotch.Tag = GLUE_BLOTCH_INDEX;
                            gameCreatures[creatureIndex].creature.AddChild(gluedBlotch, 10);
                            gluedBlotch.Position = new CCPoint(size.Width / 2, size.Height / 2);
                            gameCreatures[creatureIndex].m_iGlueCounter = 8;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                GameVars.LogError("PowerUpGlueAllCreatures", e.Message);
            }
        }

        /// <summary>
        /// Re-paths one creature with the given multiplier, using the same glued-path lookup and
        /// checks as PowerUpGlueAllCreatures. Unlike that method, it does not exclude bosses and
        /// adds no glue state or graphics.
        /// </summary>
        public void AdjustCreatureSpeed(int iCreatureIndex, float fSpeedMultiplier)
        {
            try
            {
                if (!gameCreatures[iCreatureIndex].m_bDestroyed && !gameCreatures[iCreatureIndex].m_bIsRoadBlockType && !gameCreatures[iCreatureIndex].m_bFrozen)
                {
                    int iCurrentBoardIndex = GetGameboardIndexFromLocation(gameCreatures[iCreatureIndex].creature.Position);
                    int iGluedPathStartIndex = GetGluedPathStartIndex(iCurrentBoardIndex);
                    List<int> gluedPathIndices = GetGluedPathIndices(iGluedPathStartIndex);

                    if (iCurrentBoardIndex != 0 && iGluedPathStartIndex != 0 && gluedPathIndices.Count > 0)
                    {
                        SetCreaturesTravelPath(iCreatureIndex, gluedPathIndices, fSpeedMultiplier);
                    }
                }

            }
            catch (Exception e)
            {
                GameVars.LogError("AdjustCreatureSpeed", e.Message);
            }
        }

        #endregion
    }
}
