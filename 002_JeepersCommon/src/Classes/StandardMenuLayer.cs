/*
 * Builds menu overlays with a background sprite, a CCMenu of image or text buttons, titles,
 * messages and decorative animations, all placed relative to GameVars.gameBoardSize or
 * gameBoardCenter. Derived layers such as WinMenuLayer call a constructor, then pick Add and Show
 * helpers in their own constructor. The button helpers fill the shared menu field, which shows
 * only once AddAndPositionMenu adds it to the layer. Each button callback plays the menu sound
 * through the layer's own SoundControllerAdvanced, then pops this scene or replaces it with a
 * game, level-selection or main-menu scene. restartMusic decides whether the in-game song restarts
 * on the way back.
 */
using System;
using CocosSharp;
using Jeepers.Control;
using Jeepers.GameEffects;
using Jeepers.Model;
using Jeepers.Utils;
namespace Jeepers.Classes
{
	internal class StandardMenuLayer : CCLayer
	{
		/// <summary>
		/// Z-order for titles, messages and overlay menus, above the main menu (100) and the
		/// background (5).
		/// </summary>
		protected const int topLayer = 1000;

		/// <summary>
		/// Only OK is used in this class, as the tag of the item ShowOKButton creates.
		/// </summary>
		public enum MenuButtonIDs { OK = 1, none1 = 2, none2 = 3, none3 = 4 }

		public string backgroundFile;

		public CCMenu menu;

		/// <summary>
		/// When true, Resume, Yes and Nope restart GameVars.currentSong, and the home icon restarts
		/// the home music if music is on; ActionLevels ignores it.
		/// </summary>
		public bool restartMusic;

		/// <summary>
		/// Each layer owns a separate controller, and so a separate audio engine.
		/// </summary>
		public SoundControllerAdvanced soundBoard = new SoundControllerAdvanced();

		/// <summary>
		/// Uses the default empty-menu graphic as background; the menu starts empty and is not yet
		/// on the layer.
		/// </summary>
		public StandardMenuLayer(bool restartMusic)
		{
			backgroundFile = GameVars.emptyMenuWithGraphicsGrahic;
			menu = new CCMenu();
			this.restartMusic = restartMusic;
		}

		public StandardMenuLayer(string menuBackgroundFile, bool restartMusic)
		{
			backgroundFile = menuBackgroundFile;
			menu = new CCMenu();
			this.restartMusic = restartMusic;
		}

		/// <summary>
		/// Adds an image button at z 100, tagged with iIndex so AnimateMenuItem can find it; the
		/// normal sprite also serves as the disabled image, and nothing is positioned until
		/// AddAndPositionMenu aligns the menu.
		/// </summary>
		public void AddMenuItem(string sButtonName, string sButtonSelectName, Action<object> callbackFunction, int iIndex)
		{
			var spriteNormal = new CCSprite(sButtonName);
			var spriteSelected = new CCSprite(sButtonSelectName);
			CCMenuItem menuItem = new CCMenuItemImage(spriteNormal, spriteSelected, spriteNormal, callbackFunction);
			menuItem.Tag = iIndex;
			menu.AddChild(menuItem, 100);
		}

		/// <summary>
		/// Like AddMenuItem, but the button is a label that tints to yellow over one second, and
		/// userData is stored on the item for the callback to read.
		/// </summary>
		public void AddTextMenuItem(string buttonText, int fontHeight, Action<object> callbackFunction, object userData, int iIndex)
		{
			CCLabel label = new CCLabel(buttonText, "Chicken Butt.ttf", fontHeight, CCLabelFormat.SystemFont);
			CCMenuItem menuItem = new CCMenuItemLabel(label, callbackFunction);
			label.RunAction(new CCTintTo(1f, 255, 255, 0));
			menuItem.Tag = iIndex;
			menuItem.UserData = userData;
			menu.AddChild(menuItem, 100);
		}

		/// <summary>
		/// Makes the item tagged iIndex pulse forever: one second easing up to full scale, then
		/// half a second easing down to 95%. An item with that tag must already be in the menu; the
		/// centered anchor makes it scale around its middle.
		/// </summary>
		public void AnimateMenuItem(int iIndex)
		{
			var scaleUp = new CCEaseInOut(new CCScaleTo(1f, 1f, 1f), 2f);
			var scaleDown = new CCEaseInOut(new CCScaleTo(0.5f, 0.95f, 0.95f), 2f);
			var action = new CCRepeatForever(
				new CCSequence(
				scaleUp,
				scaleDown));
			menu.GetChildByTag(iIndex).AnchorPoint = new CCPoint(0.5f, 0.5f);
			menu.GetChildByTag(iIndex).RunAction(action);
		}

		/// <summary>
		/// Centers the backgroundFile sprite at z 5; with fade it tints to grey 100,100,100 over
		/// three seconds.
		/// </summary>
		public void AddBackground(bool fade)
		{
			var background = new CCSprite(backgroundFile);
			AddChild(background, 5);
			background.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
			if (fade)
			{
				background.RunAction(new CCTintTo(3f, 100, 100, 100));
			}
		}

		/// <summary>
		/// Aligns only the items already in the menu, in a column with no padding, then puts the
		/// menu's center at the board's horizontal middle and 50 points below its vertical middle,
		/// plus offset. For a board of 800 by 480 and a zero offset this gives (400, 190).
		/// </summary>
		public void AddAndPositionMenu(CCPoint offset)
		{
			menu.AlignItemsVertically(0f);
			var menuPosition = new CCPoint(GameVars.gameBoardSize.Width / 2f + offset.X, GameVars.gameBoardSize.Height / 2f - 50f + offset.Y);
			AddChild(menu, 100);
			menu.Position = menuPosition;
		}

		/// <summary>
		/// All three buttons pulse; tags 1 to 3 are what AnimateMenuItem looks up.
		/// </summary>
		public void ShowResumeRetryLevelButtons()
		{
			AddMenuItem(GameVars.buttonResume, GameVars.buttonResumeSelect, ActionResume, 1);
			AddMenuItem(GameVars.buttonRetry, GameVars.buttonRetrySelect, ActionRetry, 2);
			AddMenuItem(GameVars.buttonLevels, GameVars.buttonLevelsSelect, ActionLevels, 3);
			AnimateMenuItem(1);
			AnimateMenuItem(2);
			AnimateMenuItem(3);
		}

		/// <summary>
		/// Each button uses one image for both states, and only Yes (tag 1) pulses.
		/// </summary>
		public void ShowYesNopeButtons()
		{
			AddMenuItem(GameVars.buttonYesBlue, GameVars.buttonYesBlue, ActionYes, 1);
			AddMenuItem(GameVars.buttonNopeRed, GameVars.buttonNopeRed, ActionNope, 2);
			AnimateMenuItem(1);
		}

		/// <summary>
		/// Uses tag 10, apart from the 1 to 3 used by the other button sets.
		/// </summary>
		public void ShowResumeButton()
		{
			AddMenuItem(GameVars.buttonResume, GameVars.buttonResumeSelect, ActionResume, 10);
			AnimateMenuItem(10);
		}

		public void ShowRetryLevelsNextButtons()
		{
			AddMenuItem(GameVars.buttonRetry, GameVars.buttonRetrySelect, ActionRetry, 1);
			AddMenuItem(GameVars.buttonLevels, GameVars.buttonLevelsSelect, ActionLevels, 2);
			AddMenuItem(GameVars.buttonNext, GameVars.buttonNextSelect, ActionNextLevel, 3);
			AnimateMenuItem(1);
			AnimateMenuItem(2);
			AnimateMenuItem(3);
		}

		/// <summary>
		/// Builds a separate one-item menu at z 1000, 130 points below board center, outside the
		/// menu field and its alignment; each state gets a fresh sprite from OKButton.
		/// </summary>
		public virtual void ShowOKButton()
		{
			var normalSprite = OKButton();
			var selectedSprite = OKButton();
			var disabledSprite = OKButton();
			var okItem = new CCMenuItemImage(normalSprite, selectedSprite, disabledSprite, ActionOK);
			okItem.Tag = (int)MenuButtonIDs.OK;
			var okMenu = new CCMenu();
			okMenu.AddChild(okItem, 1050);
			AddChild(okMenu, topLayer);
			okMenu.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 130f);
		}

		/// <summary>
		/// Places a yellow 390 by 50 centered text box below a title, such as the position
		/// ShowMenuTitle returns. Its center sits menuTitleHeight / 2 (integer division) + 50 + 20
		/// below the title's Y: a title height of 60 gives 30 + 50 + 20 = 100.
		/// </summary>
		public void AddMessage(string message, CCPoint menuTitlePosition, int menuTitleHeight)
		{
			var messageLabel = new CCLabel(message, GameVars.standardLabelFontB, 20f, CCLabelFormat.SystemFont);
			messageLabel.Dimensions = new CCSize(390f, 50f);
			messageLabel.HorizontalAlignment = CCTextAlignment.Center;
			messageLabel.Color = new CCColor3B(255, 255, 0);
			AddChild(messageLabel, topLayer);
			float margin = 20f;
			float offsetY = menuTitleHeight / 2 + messageLabel.Dimensions.Height + margin;
			messageLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, menuTitlePosition.Y - offsetY);
		}

		/// <summary>
		/// Centers a yellow label on the board at z 1000, with its width fixed at messageWidth for
		/// centered wrapping.
		/// </summary>
		public void AddCenteredMessage(string message, float fontHeight, int messageWidth, int messageHeight)
		{
			var messageLabel = new CCLabel(message, GameVars.standardLabelFontB, fontHeight, CCLabelFormat.SystemFont);
			messageLabel.Dimensions = new CCSize(messageWidth, 0f);
			messageLabel.HorizontalAlignment = CCTextAlignment.Center;
			messageLabel.Color = new CCColor3B(255, 255, 0);
			AddChild(messageLabel, topLayer);
			messageLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
		}

		/// <summary>
		/// Same label as AddCenteredMessage, plus a glowing icon at z 500 beneath it. With an
		/// activator icon, the icon moves left by its own width and the pulsing activator goes
		/// right by that width: an icon 40 wide puts them at centerX - 40 and centerX + 40.
		/// </summary>
		public void AddCenteredMessageWithIcons(string message, float fontHeight, int messageWidth, int messageHeight, string icon, string activatorIcon)
		{
			var hasActivatorIcon = !string.IsNullOrEmpty(activatorIcon);
			var messageLabel = new CCLabel(message, GameVars.standardLabelFontB, fontHeight, CCLabelFormat.SystemFont);
			messageLabel.Dimensions = new CCSize(messageWidth, 0f);
			messageLabel.HorizontalAlignment = CCTextAlignment.Center;
			messageLabel.Color = new CCColor3B(255, 255, 0);
			AddChild(messageLabel, topLayer);
			messageLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
			var iconSprite = new CCSprite(icon);
			var iconPosition = new CCPoint(GameVars.gameBoardCenter.X - (hasActivatorIcon ? iconSprite.ContentSize.Width : 0f), GameVars.gameBoardCenter.Y);
			iconSprite.Position = iconPosition;
			AddChild(iconSprite, 500);
			iconSprite.RunAction(new Animator().glowBlockAction(1f));
			if (hasActivatorIcon)
			{
				var activatorSprite = new CCSprite(activatorIcon);
				var activatorPosition = new CCPoint(GameVars.gameBoardCenter.X + iconSprite.ContentSize.Width, iconPosition.Y);
				activatorSprite.Position = activatorPosition;
				AddChild(activatorSprite, 500);
				activatorSprite.RunAction(new Animator().GetPulseAction());
			}
		}

		/// <summary>
		/// Runs only for the matching game pack: adds a centered snow sprite at z 1000 and starts
		/// the snow effect on this layer.
		/// </summary>
		public void DecorateForChristmas()
		{
			if (GameVars.gamePack == "JeepersChristmas")
			{
				var snowTop = new CCSprite("snow_top_for_menu");
				AddChild(snowTop, topLayer);
				var snowTopPosition = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
				snowTop.Position = snowTopPosition;
				var effects = new Effects();
				effects.Snow(this);
			}
		}

		/// <summary>
		/// Puts a white title at z 1000, 125 above the board's middle; fonts under 60 add half the
		/// size (integer division), so 45 lifts it to 147 and 60 or more keeps 125. Returns that
		/// position for AddMessage.
		/// </summary>
		public CCPoint ShowMenuTitle(string title, int fontSize)
		{
			var titleLabel = new CCLabel(title, GameVars.standardLabelFontB, fontSize, CCLabelFormat.SystemFont);
			titleLabel.Color = new CCColor3B(255, 255, 255);
			AddChild(titleLabel, topLayer);
			var titleOffset = 0;
			if (fontSize < 60)
			{
				titleOffset = fontSize / 2;
			}
			titleLabel.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f + (125 + titleOffset));
			return titleLabel.Position;
		}

		/// <summary>
		/// Puts the home button in its own menu, tagged 310 at z 1000, 44 points in from the
		/// top-right corner; its pressed sprite is the same icon greyed to 128.
		/// </summary>
		public void ShowHomeMenuIcon()
		{
			var spriteNormal = new CCSprite(GameVars.homeMenuIcon);
			var spriteSelected = new CCSprite(GameVars.homeMenuIcon);
			spriteSelected.Color = new CCColor3B(128, 128, 128);
			CCMenuItem homeItem = new CCMenuItemImage(spriteNormal, spriteSelected, spriteNormal, ActionMainMenu);
			var homeMenu = new CCMenu();
			homeMenu.AddChild(homeItem, 10);
			homeMenu.Position = new CCPoint(GameVars.gameBoardSize.Width - 44f, GameVars.gameBoardSize.Height - 44f);
			homeMenu.Tag = 310;
			AddChild(homeMenu, topLayer);
		}

		/// <summary>
		/// Adds two Animator objects at fixed board coordinates; z 600 and 601 draw blue above
		/// yellow.
		/// </summary>
		public void ShowTowerFlags()
		{
			var animator = new Animator();
			var yellowFlag = animator.AddAnimatedGameObject("yellow_flag_anim", 2, 1f, new CCPoint(136f, 327f), 600, true);
			AddChild(yellowFlag, 600);
			var blueFlag = animator.AddAnimatedGameObject("blue_flag_anim", 2, 1f, new CCPoint(658f, 328f), 600, true);
			AddChild(blueFlag, 601);
		}

		/// <summary>
		/// Same pattern as ShowTowerFlags; z 602 and 603 draw these above the flags.
		/// </summary>
		public void ShowTowerWindowDistress()
		{
			var animator = new Animator();
			var distressLeft = animator.AddAnimatedGameObject("distress_left_anim", 5, 2f, new CCPoint(162f, 270f), 600, true);
			AddChild(distressLeft, 602);
			var distressRight = animator.AddAnimatedGameObject("distress_right_anim", 5, 2f, new CCPoint(638f, 270f), 600, true);
			AddChild(distressRight, 603);
		}

		/// <summary>
		/// Popping returns to the scene beneath this one; with restartMusic set, the current song
		/// restarts first at in-game volume.
		/// </summary>
		public void ActionResume(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (restartMusic)
			{
				soundBoard.PlayMusic(GameVars.currentSong, GameVars.inGameMusicVolume, true);
			}
			Director.PopScene();
		}

		/// <summary>
		/// If CheckAppRating returns false, only the click sound plays and the menu stays.
		/// Otherwise the current level is generated again with the default money and replaces this
		/// scene rather than popping back.
		/// </summary>
		public void ActionRetry(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (!GameVars.CheckAppRating())
			{
				return;
			}
			CCLayer layer = new GameLayer(new LevelEngine().GenerateLevel(GameVars.currentLevel, GameVars.moneyDefault), GameVars.gamePack);
			var scene = new CCScene(GameView);
			scene.AddChild(layer);
			Director.ReplaceScene(scene);
		}

		/// <summary>
		/// Overridable; by default behaves exactly like ActionResume.
		/// </summary>
		public virtual void ActionYes(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (restartMusic)
			{
				soundBoard.PlayMusic(GameVars.currentSong, GameVars.inGameMusicVolume, true);
			}
			Director.PopScene();
		}

		public virtual void ActionNope(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (restartMusic)
			{
				soundBoard.PlayMusic(GameVars.currentSong, GameVars.inGameMusicVolume, true);
			}
			Director.PopScene();
		}

		/// <summary>
		/// Pops without touching music, whatever restartMusic is.
		/// </summary>
		public void ActionOK(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			Director.PopScene();
		}

		/// <summary>
		/// Home music starts before the rating check, so it plays even when CheckAppRating returns
		/// false and no scene changes.
		/// </summary>
		public void ActionLevels(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			if (!GameVars.CheckAppRating())
			{
				return;
			}
			var level = GameVars.currentLevel;
			// A level that is a multiple of 4 is looked up as the level before it: 8 becomes 7,
			// while 9 stays 9.
			if (level % 4 == 0)
			{
				level--;
			}
			CCLayer layer = new LevelSelectionLayer(GameUtils.GetStageIndex(level), GameVars.gamePack);
			var scene = new CCScene(GameView);
			scene.AddChild(layer);
			Director.ReplaceScene(scene);
		}

		/// <summary>
		/// No sound plays when the rating check fails.
		/// </summary>
		public void ActionNextLevel(object pSender)
		{
			if (!GameVars.CheckAppRating())
			{
				return;
			}
			// In the demo, PurchaseGame is called first, and play moves on only while the next
			// level is at most 4: from level 3 level 4 loads, and from level 4 the menu stays.
			if (GameVars.IsDemoVersion())
			{
				GameVars.PurchaseGame();
				if (GameVars.currentLevel + 1 <= 4)
				{
					soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
					GameController.GoToSceneUsingLayer(new GameLayer(new LevelEngine().GenerateLevel(GameVars.currentLevel + 1, GameVars.moneyDefault), GameVars.gamePack));
				}
			}
			else
			{
				soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
				GameController.GoToSceneUsingLayer(new GameLayer(new LevelEngine().GenerateLevel(GameVars.currentLevel + 1, GameVars.moneyDefault), GameVars.gamePack));
			}
		}

		public void ActionMainMenu(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			// The main menu replaces this scene whether or not music restarts.
			if (Jeepers.Control.GameStateManager.isMusicOn && restartMusic)
			{
				soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			}
			CCLayer layer = new MainMenuLayer();
			var scene = new CCScene(GameView);
			scene.AddChild(layer);
			Director.ReplaceScene(scene);
		}

		/// <summary>
		/// Schedules schedUpdate every two seconds while the layer is running.
		/// </summary>
		public override void OnEnter()
		{
			base.OnEnter();
			Schedule(schedUpdate, 2f);
		}

		public void schedUpdate(float dt)
		{
		}

		/// <summary>
		/// Puts a left-aligned text field with preset text and a placeholder at board center, z
		/// 1000.
		/// </summary>
		public void AddInputBox(CCPoint offset)
		{
			var textField = new CCTextField("this is a test", GameVars.standardLabelFontB, 20f, CCLabelFormat.SystemFont);
			textField.HorizontalAlignment = CCTextAlignment.Left;
			textField.PlaceHolderText = "Enter Cheat Code Here";
			AddChild(textField, topLayer);
			textField.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
		}

		/// <summary>
		/// Returns a new sprite on each call, so each OK button state gets its own node.
		/// </summary>
		public CCSprite OKButton()
		{
			return new CCSprite(GameVars.buttonOK);
		}
	}
}
