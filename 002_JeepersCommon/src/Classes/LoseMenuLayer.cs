/*
 * Builds the screen shown after a lost level. When music is on it stops the music and plays the
 * lose sound, then offers pulsing Retry and Levels buttons and a home icon. Both buttons first
 * need CheckAppRating to pass. When online or with ads off, they show an interstitial ad and poll
 * every second until the ad ends, adTimeOut runs out or ads are off; offline with ads on, they go
 * to NoAdsAvailableMenuLayer. Retry regenerates the same level, and Levels returns to level
 * selection on that level's stage.
 */
using System;
using CocosSharp;
using Jeepers.Control;
using Jeepers.GameEffects;
using Jeepers.Model;
using Jeepers.Utils;

namespace Jeepers.Classes
{
	internal class LoseMenuLayer : CCLayer
	{

		private SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();
		/// <summary>
		/// Count of one-second polls that Retry or Levels wait for the ad before moving on anyway;
		/// each poll lowers it by one.
		/// </summary>
		public int adTimeOut = 20;

		public CCSprite menuBackground;

		public CCMenu layerMenu;

		public int currentLevel;

		public string currentGamePack;

		/// <summary>
		/// The normal sprite is also used as the disabled image. iIndex becomes the Tag that
		/// md_AnimateMenuItems looks up, so it should be unique within layerMenu.
		/// </summary>
		public void AddMenuItem (string sButtonName, string sButtonSelectName, Action<object> callbackFunction, int iIndex)
		{

			CCSprite normalSprite = new CCSprite (sButtonName);
			CCSprite selectedSprite = new CCSprite (sButtonSelectName);
			CCMenuItem menuItem = new CCMenuItemImage (normalSprite, selectedSprite, normalSprite, callbackFunction);
			menuItem.Tag = iIndex;
			this.layerMenu.AddChild (menuItem, 100, 0);
		}

		public void md_AnimateMenuItems (int iIndex)
		{
			// An endless pulse: ease back to full size over 1 second, then shrink to 95% over 0.5
			// seconds.
			CCActionInterval scaleUp = new CCEaseInOut (new CCScaleTo (1f, 1f, 1f), 2f);
			CCFiniteTimeAction scaleDown = new CCEaseInOut (new CCScaleTo (0.5f, 0.95f, 0.95f), 2f);
			CCAction action = new CCRepeatForever (new CCSequence (scaleUp, scaleDown));
			// Needs an item with this tag already added to layerMenu through AddMenuItem.
			this.layerMenu.GetChildByTag (iIndex).AnchorPoint = new CCPoint (0.5f, 0.5f);
			this.layerMenu.GetChildByTag (iIndex).RunAction (action);
		}

		public LoseMenuLayer(int iCallerLevel, string sCurrentGamePack)
		{
			this.currentGamePack = sCurrentGamePack;
			if (GameStateManager.isMusicOn)
			{
				this.soundBoard.StopMusic();
				this.soundBoard.PlaySoundEffect(GameVars.gameLoseMusic);
			}
			base.OnEnter();
			CCSize winSize = GameVars.gameBoardSize;
			this.layerMenu = new CCMenu();
			this.menuBackground = new CCSprite(GameVars.loseMenuGraphic);
			base.AddChild(this.menuBackground, 5);
			this.menuBackground.Position = new CCPoint(winSize.Width / 2f, winSize.Height / 2f);
			if (GameVars.gamePack == "JeepersChristmas")
			{
				Effects effects = new Effects();
				effects.Snow(this);
			}
			Action<object> action = this.menuCallbackMainMenu;

			AddMenuItem(GameVars.buttonRetry, GameVars.buttonRetrySelect, this.MenuActionRetry, 1);
			AddMenuItem(GameVars.buttonLevels, GameVars.buttonLevelsSelect, this.MenuActionLevels, 2);
			// Stacks the two buttons with a gap of 5 before the menu is placed.
			this.layerMenu.AlignItemsVertically(5f);
			CCPoint menuPosition = new CCPoint(winSize.Width / 2f, winSize.Height / 2.2f);
			base.AddChild(this.layerMenu, 100);
			this.layerMenu.Position = menuPosition;
			CCLabel titleLabel = new CCLabel ("Awww, Man!", GameVars.standardLabelFontB, 60f, CCLabelFormat.SystemFont);
			titleLabel.Color = new CCColor3B (255, 255, 255);
			base.AddChild (titleLabel, 1000);
			titleLabel.Position = new CCPoint (winSize.Width / 2f, winSize.Height / 2f + 120f);
			CCSprite normalSprite = new CCSprite (GameVars.homeMenuIcon);
			CCSprite selectedSprite = new CCSprite (GameVars.homeMenuIcon);
			selectedSprite.Color = new CCColor3B (128, 128, 128);
			CCMenuItem homeItem = new CCMenuItemImage (normalSprite, selectedSprite, normalSprite, action);
			CCMenu homeMenu = new CCMenu ();
			homeMenu.AddChild (homeItem, 10, 0);
			// The home icon sits 44 in from the top-right corner at z 1000.
			homeMenu.Position = new CCPoint (winSize.Width - 44f, winSize.Height - 44f);
			homeMenu.Tag = 310;
			base.AddChild (homeMenu, 1000);
			md_AnimateMenuItems (1);
			md_AnimateMenuItems (2);
			// Stored for Retry and Levels, which run later from the scheduler.
			this.currentLevel = iCallerLevel;
		}

		public void MenuActionRetry (object pSender)
		{
			this.soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
			if (GameVars.CheckAppRating() == false) {
				return;
			}
			// Goes on when online or when ads are off; only the offline-with-ads case leads to
			// NoAdsAvailableMenuLayer. Retry is then polled every second while the ad shows.
			if (GameVars.InternetStatus() == true || !GameVars.adsOn) {
				GameVars.showingAds = true;
				GameVars.ShowInterstitialAds();
				base.Schedule(Retry, 1f);

			} else {
				GameController.GoToSceneUsingLayer (new NoAdsAvailableMenuLayer ());
			}
		}

		public void MenuActionLevels (object pSender)
		{
			if (GameVars.CheckAppRating () == false) {
				return;
			}

			this.soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
			if (GameVars.InternetStatus () == true || !GameVars.adsOn) {
				GameVars.showingAds = true;
				GameVars.ShowInterstitialAds();
				base.Schedule(Levels, 1f);

			} else {
				GameController.GoToSceneUsingLayer (new NoAdsAvailableMenuLayer ());
			}
		}

		public void Retry(float dt)
		{	
			// Moves on once showingAds is false, once adTimeOut reaches 0 (20 polls, about 20
			// seconds, at the default), or at once if ads are off.
			if (GameVars.showingAds == false || this.adTimeOut <= 0 || !GameVars.adsOn) {
				LevelEngine levelEngine = new LevelEngine ();

				int levelNumber = currentLevel;
				// The retry starts with the default money, not the amount the player had.
				int moneyCarryOver =  GameVars.moneyDefault;

				Level generatedLevel = levelEngine.GenerateLevel(levelNumber, moneyCarryOver);
				GameController.GoToSceneUsingLayer(new GameLayer(generatedLevel, GameVars.gamePack));
			}
			this.adTimeOut--;
		}
		public void Levels(float dt)
		{
			if (GameVars.showingAds == false || this.adTimeOut <= 0 || !GameVars.adsOn) {
				soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
				int currentLevel = this.currentLevel;
				// The last level of each stage (4, 8, 12, 16) is stepped back by one before the
				// stage lookup; for example, 8 becomes 7.
				if (currentLevel % 4 == 0) {
					currentLevel--;
				}
				GameController.GoToSceneUsingLayer (new LevelSelectionLayer (GameUtils.GetStageIndex (currentLevel), GameVars.gamePack));
			}
			this.adTimeOut--;
		}

		public void menuCallbackMainMenu (object pSender)
		{
			soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
			soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			GameController.GoToSceneUsingLayer (new MainMenuLayer ());
		}
	}
}
