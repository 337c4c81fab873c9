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
		protected const int topLayer = 1000;

		public enum MenuButtonIDs { OK = 1, none1 = 2, none2 = 3, none3 = 4 }

		public string backgroundFile;

		public CCMenu menu;

		public bool restartMusic;

		public SoundControllerAdvanced soundBoard = new SoundControllerAdvanced();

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

		public void AddMenuItem(string sButtonName, string sButtonSelectName, Action<object> callbackFunction, int iIndex)
		{
			var ccsprite = new CCSprite(sButtonName);
			var ccsprite2 = new CCSprite(sButtonSelectName);
			CCMenuItem cCMenuItem = new CCMenuItemImage(ccsprite, ccsprite2, ccsprite, callbackFunction);
			cCMenuItem.Tag = iIndex;
			menu.AddChild(cCMenuItem, 100);
		}

		public void AddTextMenuItem(string buttonText, int fontHeight, Action<object> callbackFunction, object userData, int iIndex)
		{
			CCLabel cCLabel = new CCLabel(buttonText, "Chicken Butt.ttf", fontHeight, CCLabelFormat.SystemFont);
			CCMenuItem cCMenuItem = new CCMenuItemLabel(cCLabel, callbackFunction);
			cCLabel.RunAction(new CCTintTo(1f, byte.MaxValue, byte.MaxValue, 0));
			cCMenuItem.Tag = iIndex;
			cCMenuItem.UserData = userData;
			menu.AddChild(cCMenuItem, 100);
		}

		public void AnimateMenuItem(int iIndex)
		{
			var cCFiniteTimeAction = new CCEaseInOut(new CCScaleTo(1f, 1f, 1f), 2f);
			var cCFiniteTimeAction2 = new CCEaseInOut(new CCScaleTo(0.5f, 0.95f, 0.95f), 2f);
			var action = new CCRepeatForever(
				new CCSequence(
				cCFiniteTimeAction,
				cCFiniteTimeAction2));
			menu.GetChildByTag(iIndex).AnchorPoint = new CCPoint(0.5f, 0.5f);
			menu.GetChildByTag(iIndex).RunAction(action);
		}

		public void AddBackground(bool fade)
		{
			var ccsprite = new CCSprite(backgroundFile);
			AddChild(ccsprite, 5);
			ccsprite.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
			if (fade)
			{
				ccsprite.RunAction(new CCTintTo(3f, 100, 100, 100));
			}
		}

		public void AddAndPositionMenu(CCPoint offset)
		{
			menu.AlignItemsVertically(0f);
			var ccpoint = new CCPoint(GameVars.gameBoardSize.Width / 2f + offset.X, GameVars.gameBoardSize.Height / 2f - 50f + offset.Y);
			AddChild(menu, 100);
			menu.Position = ccpoint;
		}

		public void ShowResumeRetryLevelButtons()
		{
			AddMenuItem(GameVars.buttonResume, GameVars.buttonResumeSelect, ActionResume, 1);
			AddMenuItem(GameVars.buttonRetry, GameVars.buttonRetrySelect, ActionRetry, 2);
			AddMenuItem(GameVars.buttonLevels, GameVars.buttonLevelsSelect, ActionLevels, 3);
			AnimateMenuItem(1);
			AnimateMenuItem(2);
			AnimateMenuItem(3);
		}

		public void ShowYesNopeButtons()
		{
			AddMenuItem(GameVars.buttonYesBlue, GameVars.buttonYesBlue, ActionYes, 1);
			AddMenuItem(GameVars.buttonNopeRed, GameVars.buttonNopeRed, ActionNope, 2);
			AnimateMenuItem(1);
		}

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

		public virtual void ShowOKButton()
		{
			var ccsprite = OKButton();
			var ccsprite2 = OKButton();
			var ccsprite3 = OKButton();
			var cCMenuItemImage = new CCMenuItemImage(ccsprite, ccsprite2, ccsprite3, ActionOK);
			cCMenuItemImage.Tag = 1;
			var cCMenu = new CCMenu();
			cCMenu.AddChild(cCMenuItemImage, 1050);
			AddChild(cCMenu, 1000);
			cCMenu.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 130f);
		}

		public void AddMessage(string message, CCPoint menuTitlePosition, int menuTitleHeight)
		{
			var cCLabel = new CCLabel(message, GameVars.standardLabelFontB, 20f, CCLabelFormat.SystemFont);
			cCLabel.Dimensions = new CCSize(390f, 50f);
			cCLabel.HorizontalAlignment = CCTextAlignment.Center;
			cCLabel.Color = new CCColor3B(byte.MaxValue, byte.MaxValue, 0);
			AddChild(cCLabel, 1000);
			float num = 20f;
			float num2 = (float)(menuTitleHeight / 2) + cCLabel.Dimensions.Height + num;
			cCLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, menuTitlePosition.Y - num2);
		}

		public void AddCenteredMessage(string message, float fontHeight, int messageWidth, int messageHeight)
		{
			var cCLabel = new CCLabel(message, GameVars.standardLabelFontB, fontHeight, CCLabelFormat.SystemFont);
			cCLabel.Dimensions = new CCSize(messageWidth, 0f);
			cCLabel.HorizontalAlignment = CCTextAlignment.Center;
			cCLabel.Color = new CCColor3B(byte.MaxValue, byte.MaxValue, 0);
			AddChild(cCLabel, 1000);
			cCLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
		}

		public void AddCenteredMessageWithIcons(string message, float fontHeight, int messageWidth, int messageHeight, string icon, string activatorIcon)
		{
			var flag = !string.IsNullOrEmpty(activatorIcon);
			var cCLabel = new CCLabel(message, GameVars.standardLabelFontB, fontHeight, CCLabelFormat.SystemFont);
			cCLabel.Dimensions = new CCSize(messageWidth, 0f);
			cCLabel.HorizontalAlignment = CCTextAlignment.Center;
			cCLabel.Color = new CCColor3B(byte.MaxValue, byte.MaxValue, 0);
			AddChild(cCLabel, 1000);
			cCLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
			var ccsprite = new CCSprite(icon);
			var ccpoint = new CCPoint(GameVars.gameBoardCenter.X - (flag ? ccsprite.ContentSize.Width : 0f), GameVars.gameBoardCenter.Y);
			ccsprite.Position = ccpoint;
			AddChild(ccsprite, 500);
			ccsprite.RunAction(new Animator().glowBlockAction(1f));
			if (flag)
			{
				var ccsprite2 = new CCSprite(activatorIcon);
				var ccpoint2 = new CCPoint(GameVars.gameBoardCenter.X + ccsprite.ContentSize.Width, ccpoint.Y);
				ccsprite2.Position = ccpoint2;
				AddChild(ccsprite2, 500);
				ccsprite2.RunAction(new Animator().GetPulseAction());
			}
		}

		public void DecorateForChristmas()
		{
			if (GameVars.gamePack == "JeepersChristmas")
			{
				var ccsprite = new CCSprite("snow_top_for_menu");
				AddChild(ccsprite, 1000);
				var ccpoint = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
				ccsprite.Position = ccpoint;
				var effects = new Effects();
				effects.Snow(this);
			}
		}

		public CCPoint ShowMenuTitle(string title, int fontSize)
		{
			var cCLabel = new CCLabel(title, GameVars.standardLabelFontB, fontSize, CCLabelFormat.SystemFont);
			cCLabel.Color = new CCColor3B(byte.MaxValue, byte.MaxValue, byte.MaxValue);
			AddChild(cCLabel, 1000);
			var num = 0;
			if (fontSize < 60)
			{
				num = fontSize / 2;
			}
			cCLabel.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f + (float)(125 + num));
			return cCLabel.Position;
		}

		public void ShowHomeMenuIcon()
		{
			var spriteNormal = new CCSprite(GameVars.homeMenuIcon);
			var ccsprite = new CCSprite(GameVars.homeMenuIcon);
			ccsprite.Color = new CCColor3B(128, 128, 128);
			CCMenuItem cCMenuItem = new CCMenuItemImage(spriteNormal, ccsprite, spriteNormal, ActionMainMenu);
			var cCMenu = new CCMenu();
			cCMenu.AddChild(cCMenuItem, 10);
			cCMenu.Position = new CCPoint(GameVars.gameBoardSize.Width - 44f, GameVars.gameBoardSize.Height - 44f);
			cCMenu.Tag = 310;
			AddChild(cCMenu, 1000);
		}

		public void ShowTowerFlags()
		{
			var animator = new Animator();
			var ccsprite = animator.AddAnimatedGameObject("yellow_flag_anim", 2, 1f, new CCPoint(136f, 327f), 600, true);
			AddChild(ccsprite, 600);
			var ccsprite2 = animator.AddAnimatedGameObject("blue_flag_anim", 2, 1f, new CCPoint(658f, 328f), 600, true);
			AddChild(ccsprite2, 601);
		}

		public void ShowTowerWindowDistress()
		{
			var animator = new Animator();
			var ccsprite = animator.AddAnimatedGameObject("distress_left_anim", 5, 2f, new CCPoint(162f, 270f), 600, true);
			AddChild(ccsprite, 602);
			var ccsprite2 = animator.AddAnimatedGameObject("distress_right_anim", 5, 2f, new CCPoint(638f, 270f), 600, true);
			AddChild(ccsprite2, 603);
		}

		public void ActionResume(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (restartMusic)
			{
				soundBoard.PlayMusic(GameVars.currentSong, GameVars.inGameMusicVolume, true);
			}
			Director.PopScene();
		}

		public void ActionRetry(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			if (!GameVars.CheckAppRating())
			{
				return;
			}
			CCLayer layer = new GameLayer(new LevelEngine().GenerateLevel(GameVars.currentLevel, GameVars.moneyDefault), GameVars.gamePack);
			var cCScene = new CCScene(GameView);
			cCScene.AddChild(layer);
			Director.ReplaceScene(cCScene);
		}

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

		public void ActionOK(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			Director.PopScene();
		}

		public void ActionLevels(object caller)
		{
			soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			if (!GameVars.CheckAppRating())
			{
				return;
			}
			var num = GameVars.currentLevel;
			if (num % 4 == 0)
			{
				num--;
			}
			CCLayer layer = new LevelSelectionLayer(GameUtils.GetStageIndex(num), GameVars.gamePack);
			var cCScene = new CCScene(GameView);
			cCScene.AddChild(layer);
			Director.ReplaceScene(cCScene);
		}

		public void ActionNextLevel(object pSender)
		{
			if (!GameVars.CheckAppRating())
			{
				return;
			}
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
			if (Jeepers.Control.GameStateManager.isMusicOn && restartMusic)
			{
				soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			}
			CCLayer layer = new MainMenuLayer();
			var cCScene = new CCScene(GameView);
			cCScene.AddChild(layer);
			Director.ReplaceScene(cCScene);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			Schedule(schedUpdate, 2f);
		}

		public void schedUpdate(float dt)
		{
		}

		public void AddInputBox(CCPoint offset)
		{
			var cCTextField = new CCTextField("this is a test", GameVars.standardLabelFontB, 20f, CCLabelFormat.SystemFont);
			cCTextField.HorizontalAlignment = CCTextAlignment.Left;
			cCTextField.PlaceHolderText = "Enter Cheat Code Here";
			AddChild(cCTextField, 1000);
			cCTextField.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y);
		}

		public CCSprite OKButton()
		{
			return new CCSprite(GameVars.buttonOK);
		}
	}
}
