/*
 * Builds the level-picking screen. It has four stage pages, and each page is a menu of four level
 * buttons in a 2x2 grid over a stage background. The pages go to a NormalSelectionMenu, which the
 * navigation arrows step through. Level numbers come from a counter that GetNextStageLevelIndex
 * raises by four per stage, and each button's Tag carries its level number to menuCallback.
 * Buttons above the reached or allowed level are locked, and earned achievement stars are drawn.
 * Tapping a level blacks out the screen, pushes a stage intro and schedules GameStart.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Control;
using Jeepers.GameEffects;
using Jeepers.Layers;
using Jeepers.Model;
using Jeepers.Utils;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	internal class LevelSelectionLayer : CCLayer
	{
		private SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();
		/// <summary>
		/// Running counter for GetNextStageLevelIndex; it holds the first level number of the most
		/// recently created stage.
		/// </summary>
		public int m_iCurrentStageLevelIndex;

		public int m_iRunningLevelIndex;

		public NormalSelectionMenu levelSelectionMenu;

		public string gamePack;

		/// <summary>
		/// Level number taken from the tapped button's Tag in menuCallback, stored so GameStart can
		/// read it when the scheduled call fires.
		/// </summary>
		private int gotoLevel;
		private int currentStage;

		public LevelSelectionLayer (int iStageIndex, string sGamePack)
		{
			OnEnter ();

			// The navigation bar with the home and arrow callbacks sits at z 1000, above the stage
			// pages at z 5.
			AddChild (new NavigationLayer (this.menuCallbackMainMenu, this.menuCallbackLeftArrow, this.menuCallbackRightArrow, "BLUE"), 1000);
			if (GameVars.gamePack == "JeepersChristmas") {
				Effects effects = new Effects ();
				effects.Snow (this);
			}
			this.m_iRunningLevelIndex = 1;
			this.gamePack = sGamePack;
			CCSize winSize = GameVars.gameBoardSize;
			// Set to -3 so the four GetNextStageLevelIndex calls below return 1, 5, 9 and 13, the
			// first level of each stage.
			this.m_iCurrentStageLevelIndex = -3;

			CCSprite firstStageBackgroundSprite = new CCSprite (GameVars.levelSelectionBackgroundOneGraphic);
			AddChild (firstStageBackgroundSprite);
			firstStageBackgroundSprite.Position = new CCPoint (winSize.Width / 2f, winSize.Height / 2f);

			List<CCMenu> stageMenus = new List<CCMenu> ();

			int stageIndexer = 0;
			// Stages must be created in this order. The first argument (0, 4, 8, 12) drives the
			// achievement lookups and has to stay in step with the level numbers that the same
			// call order draws from GetNextStageLevelIndex.
			stageMenus.Add (this.CreateStage (stageIndexer, GameVars.levelSelectionStageOneName, this.GetNextStageLevelIndex (), new string[] {
					GameVars.levelSelectionStageOneGraphic,
					GameVars.levelSelectionStageOneGraphic,
					GameVars.levelSelectionStageOneGraphic,
					GameVars.levelSelectionStageOneGraphic},
				winSize, GameVars.levelSelectionBackgroundOneGraphic));
			stageMenus.Add (this.CreateStage (stageIndexer + 4, GameVars.levelSelectionStageTwoName, this.GetNextStageLevelIndex (), new string[] {
					GameVars.levelSelectionStageTwoGraphic,
					GameVars.levelSelectionStageTwoGraphic,
					GameVars.levelSelectionStageTwoGraphic,
					GameVars.levelSelectionStageTwoGraphic},
				winSize, GameVars.levelSelectionBackgroundTwoGraphic));
			stageMenus.Add (this.CreateStage (stageIndexer + 8, GameVars.levelSelectionStageThreeName, this.GetNextStageLevelIndex (), new string[] {
					GameVars.levelSelectionStageThreeGraphic,
					GameVars.levelSelectionStageThreeGraphic,
					GameVars.levelSelectionStageThreeGraphic,
					GameVars.levelSelectionStageThreeGraphic},
				winSize, GameVars.levelSelectionBackgroundThreeGraphic));
			stageMenus.Add (this.CreateStage (stageIndexer + 12, GameVars.levelSelectionStageFourName, this.GetNextStageLevelIndex (), new string[] {
					GameVars.levelSelectionStageFourGraphic,
					GameVars.levelSelectionStageFourGraphic,
					GameVars.levelSelectionStageFourGraphic,
					GameVars.levelSelectionStageFourGraphic},
				winSize, GameVars.levelSelectionBackgroundFourGraphic));
			int iRows = 1;
			int iColumns = 1;
			CCPoint position = new CCPoint (GameVars.gameBoardSize.Width, 100f);
			// One stage per page (1 row, 1 column), so forward and back move a whole stage at a
			// time.
			this.levelSelectionMenu = new NormalSelectionMenu (stageMenus, iRows, iColumns, position);
			AddChild (this.levelSelectionMenu, 5);
			// Shows the requested stage: iStageIndex 3 steps forward twice, while 1 or less leaves
			// the first stage showing.
			for (int i = 0; i < iStageIndex - 1; i++) {
				this.levelSelectionMenu.forward ();
			}
		}

		public override void OnEnter ()
		{
			base.OnEnter ();
		}

		public override void OnExit ()
		{
			base.OnExit ();
		}

		public void schedUpdate (float dt)
		{
		}

		/// <summary>
		/// Replaces the whole scene with a fresh main menu scene on the same GameView.
		/// </summary>
		private void menuCallbackMainMenu (object pSender)
		{
			this.soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
			CCLayer layer = new MainMenuLayer ();
			CCScene scene = new CCScene (this.GameView);
			scene.AddChild (layer, 0);
			this.Director.ReplaceScene (scene);
		}

		private void menuCallbackLeftArrow (object pSender)
		{
			this.levelSelectionMenu.back ();
			this.soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
		}

		private void menuCallbackRightArrow (object pSender)
		{
			this.levelSelectionMenu.forward ();
			this.soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
		}

		/// <summary>
		/// Shared callback of every level button. The blackout sprite at z 10000 covers the screen
		/// and the tapped item's Tag becomes gotoLevel before GameStart is scheduled to run once
		/// with no delay. The stage of that level then titles the pushed intro scene and picks its
		/// taunt.
		/// </summary>
		public void menuCallback (object pSender)
		{
			CCSprite blackoutSprite = new CCSprite (GameVars.blackBackgroundGraphic);
			AddChild (blackoutSprite, 10000);
			blackoutSprite.Position = GameVars.gameBoardCenter;
			this.gotoLevel = ((CCMenuItem)pSender).Tag;
			base.Schedule (GameStart, 0f, 0u, 0f);
			this.currentStage = GameUtils.GetStageIndex (this.gotoLevel);

			GameController.PushSceneUsingLayer (new StageStartWithEndingBoss ("Stage " + this.currentStage.ToString (), GameVars.getCutSceneStageTaunt (this.currentStage), this.currentStage));
		}

		private void GameStart (float dt)
		{
			// The level starts with the default money, so nothing carries over from earlier play.
			Level level = new LevelEngine ().GenerateLevel (this.gotoLevel, GameVars.moneyDefault);
			GameController.GoToSceneUsingLayer (new GameLayer (level, this.gamePack));
		}

		public void menuNullCallback (object pSender)
		{
		}

		public void CallbackProcessPlayerInput (IAsyncResult ar)
		{
		}

		/// <summary>
		/// Clears any entered cheat code first, then ends the message box and resumes the layer. An
		/// InvalidOperationException from ending the box is logged, and Resume is skipped.
		/// </summary>
		public void CallbackJeepersTrial (IAsyncResult ar)
		{
			GameVars.cheatCode = "";
			try {
				Guide.EndShowMessageBox (ar);
				base.Resume ();
			} catch (InvalidOperationException ex) {
				GameVars.LogError ("CallbackJeepersTrial", ex.Message);
			}
		}

		/// <summary>
		/// Builds one stage page as a CCMenu. Positions are relative to the menu centre and are
		/// sized from the first image only, so every image is laid out as if it had that size.
		/// arrayLevelImageFileNames may hold at most four names, one per grid slot. Each button
		/// gets a number badge, an optional lock and three stars, and a name label and a disabled
		/// background item complete the page.
		/// </summary>
		public CCMenu CreateStage (int iStageIndexer, string sStageName, int iFirstLevelOfStage, Array arrayLevelImageFileNames, CCSize szWinSize,
			string sBackgroundFileName)
		{
			CCSprite firstLevelSprite = new CCSprite ((string)arrayLevelImageFileNames.GetValue (0));
			// Half a sprite minus half the window turns a bottom-left-origin coordinate into one
			// measured from the window centre to the sprite centre.
			float offsetX = firstLevelSprite.BoundingBox.Size.Width / 2f - szWinSize.Width / 2f;
			float offsetY = firstLevelSprite.BoundingBox.Size.Height / 2f - szWinSize.Height / 2f;
			float width = firstLevelSprite.BoundingBox.Size.Width;
			float height = firstLevelSprite.BoundingBox.Size.Height;
			// spacingX splits the leftover width into three equal gaps: left, between and right.
			// spacingY divides the leftover height by six, uses two of those gaps, and the rows
			// are lifted a further 75. Example: a 1024-wide window and a 300-wide sprite give
			// spacingX of about 141.3 and offsetX = 150 - 512 = -362, so the columns sit at about
			// -220.7 and +220.7 from the centre.
			float spacingX = (szWinSize.Width - width * 2f) / 3f;
			float spacingY = (szWinSize.Height - height * 2f) / 6f;
			CCPoint topLeft = new CCPoint (offsetX + spacingX, offsetY + (spacingY + spacingY + height) + 75f);
			CCPoint topRight = new CCPoint (offsetX + (spacingX + spacingX + width), offsetY + (spacingY + spacingY + height) + 75f);
			CCPoint bottomLeft = new CCPoint (offsetX + spacingX, offsetY + spacingY + 75f);
			CCPoint bottomRight = new CCPoint (offsetX + (spacingX + spacingX + width), offsetY + spacingY + 75f);
			// The order top-left, top-right, bottom-left, bottom-right matches index i, so levels
			// read left to right with the top row first.
			List<CCPoint> levelPositions = new List<CCPoint> ();
			levelPositions.Add (topLeft);
			levelPositions.Add (topRight);
			levelPositions.Add (bottomLeft);
			levelPositions.Add (bottomRight);
			CCMenu stageMenu = new CCMenu ();
			for (int i = 0; i < arrayLevelImageFileNames.Length; i++) {
				string levelImageFileName = (string)arrayLevelImageFileNames.GetValue (i);
				CCSprite normalSprite = new CCSprite (levelImageFileName);
				CCSprite selectedSprite = new CCSprite (levelImageFileName);
				// The pressed image is drawn at half brightness and the disabled one at a quarter.
				selectedSprite.Color = new CCColor3B (128, 128, 128);
				CCSprite disabledSprite = new CCSprite (levelImageFileName);
				disabledSprite.Color = new CCColor3B (64, 64, 64);

				CCMenuItem levelItem = new CCMenuItemImage (normalSprite, selectedSprite, disabledSprite, this.menuCallback);
				levelItem.Position = levelPositions [i];
				// The Tag is the level number that menuCallback reads; a stage starting at 5 gives
				// tags 5 to 8.
				levelItem.Tag = iFirstLevelOfStage + i;

				stageMenu.AddChild (levelItem, 1, 0);

				CCSprite badgeSprite =
					new CCSprite (GameVars.levelSelectionBadgeNumberRoot + (i + 1).ToString ());
				badgeSprite.Position = new CCPoint (84f, 80f);
				levelItem.AddChild (badgeSprite, 0);

				// Locked buttons get a lock overlay at z 100 and are disabled, so menuCallback
				// cannot fire for them and the darkened disabled image shows.
				if (isLevelLocked (iFirstLevelOfStage + i) == true) {

					CCSprite lockSprite = new CCSprite (GameVars.levelRestrictedGraphic);
					levelItem.AddChild (lockSprite, 100);
					lockSprite.Position = new CCPoint (levelItem.BoundingBox.Size.Width / 2f, levelItem.BoundingBox.Size.Height / 2f);
					levelItem.Enabled = false;

				}

				// The star plate sits centred on the top edge of the button, in its local
				// coordinates.
				float iXStarPoint = normalSprite.ContentSize.Width / 2;
				float iYStarPoint = normalSprite.ContentSize.Height;

				CCSprite starPlate = new CCSprite (GameVars.levelSelectionAchievementPlate);
				starPlate.Position = new CCPoint (iXStarPoint, iYStarPoint);
				levelItem.AddChild (starPlate, 5);

				float iStarPosX = normalSprite.ContentSize.Width / 2;
				float iStarPosY = starPlate.Position.Y;

				// Taken from iStageIndexer rather than iFirstLevelOfStage. With the constructor's
				// calls both give the same number; for example, stage offset 4 and i 2 give level
				// 7.
				int iCurrentLevelIndex = iStageIndexer + i + 1;

				// Three stars sit across the plate: high score at -50, perfect score raised 6 in
				// the middle, and all secrets at +50. Earned stars draw at z 11 with a tag of the
				// property value plus i, and empty stars draw at z 10 with no tag.
				if (GameStateManager.GetAchievement (iCurrentLevelIndex, (int)GameProperty.ACHIEVEMENT_BADGE_HIGH_SCORE)) {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarYellow);
					starSprite.Position = new CCPoint (iStarPosX - 50, iStarPosY);

					starSprite.Tag = (int)GameProperty.ACHIEVEMENT_BADGE_HIGH_SCORE + i;
					levelItem.AddChild (starSprite, 11);
				} else {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarYellowEmpty);
					starSprite.Position = new CCPoint (iStarPosX - 50, iStarPosY);

					levelItem.AddChild (starSprite, 10);
				}

				if (GameStateManager.GetAchievement (iCurrentLevelIndex, (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE)) {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarBlue);
					starSprite.Position = new CCPoint (iStarPosX, iStarPosY + 6);

					starSprite.Tag = (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE + i;
					levelItem.AddChild (starSprite, 11);
				} else {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarBlueEmpty);
					starSprite.Position = new CCPoint (iStarPosX, iStarPosY + 6);

					levelItem.AddChild (starSprite, 10);
				}

				if (GameStateManager.GetAchievement (iCurrentLevelIndex, (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED)) {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarRed);
					starSprite.Position = new CCPoint (iStarPosX + 50, iStarPosY);

					starSprite.Tag = (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED + i;
					levelItem.AddChild (starSprite, 11);
				} else {
					CCSprite starSprite = new CCSprite (GameVars.levelSelectionAchievementStarRedEmpty);
					starSprite.Position = new CCPoint (iStarPosX + 50, iStarPosY);

					levelItem.AddChild (starSprite, 10);
				}
			}
			// The stage name is a label item with a do-nothing callback, placed 40 above the
			// window's bottom edge relative to the menu centre.
			CCMenuItem stageLabelItem = new CCMenuItemLabel (new CCLabel (sStageName, GameVars.standardLabelFontB, 50f, CCLabelFormat.SystemFont) {
				Color = GameVars.m_colorStageLabel
			}, this.menuNullCallback);
			stageMenu.AddChild (stageLabelItem, 1, 0);
			stageLabelItem.Position = new CCPoint (0f, -(szWinSize.Height / 2f - 40f));
			CCSprite backgroundNormal = new CCSprite (sBackgroundFileName);
			CCSprite backgroundSelected = new CCSprite (sBackgroundFileName);
			CCSprite backgroundDisabled = new CCSprite (sBackgroundFileName);
			// The background is a disabled menu item at z 0, below the buttons at z 1, so it moves
			// with the page and cannot be tapped.
			CCMenuItem backgroundItem = new CCMenuItemImage (backgroundNormal, backgroundSelected, backgroundDisabled, this.menuNullCallback);
			backgroundItem.Enabled = false;
			stageMenu.AddChild (backgroundItem, 0, 0);
			return stageMenu;
		}

		/// <summary>
		/// Each call raises the shared counter by four and returns it. Because the counter keeps
		/// its state, any extra call shifts the level numbers of every later stage.
		/// </summary>
		public int GetNextStageLevelIndex ()
		{
			this.m_iCurrentStageLevelIndex += 4;
			return this.m_iCurrentStageLevelIndex;
		}

		/// <summary>
		/// A level is locked if it is above either limit. With highestLevelAchieved 6 and
		/// highestLevelAllowed 8, level 7 is locked and level 6 is open.
		/// </summary>
		public bool isLevelLocked (int iLevel)
		{
			if (iLevel > GameStateManager.highestLevelAchieved || iLevel > GameStateManager.highestLevelAllowed) {
				return true;
			}
			return false;
		}
	}
}
