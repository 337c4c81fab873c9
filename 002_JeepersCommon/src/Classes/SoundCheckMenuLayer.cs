/*
 * Lets the player pick one of four sound/music combinations, each stored as the isMusicOn and
 * isSoundOn flags on GameStateManager. With startUp set, every choice replaces the current scene
 * with a new scene holding LucidSplashLayer. Otherwise each choice adjusts the music that is
 * playing and pops back to the previous scene. The home icon in the top-right corner also pops the
 * scene without changing any setting.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using CocosSharp;

using Jeepers.Model;
using Jeepers.Control;

namespace Jeepers.Classes
{
	class SoundCheckMenuLayer : CCLayer
	{
		SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();
		public CCSprite background;
		public CCMenu menu;

		/// <summary>
		/// Chooses the exit path: replace with the splash scene when true, pop the scene when
		/// false.
		/// </summary>
		public bool startUp;

		public SoundCheckMenuLayer(bool bStartUp)
		{
			startUp = bStartUp;

			CCSize size = GameVars.gameBoardSize;


			menu = new CCMenu();

			// Background
			background = new CCSprite (GameVars.blackBackgroundGraphic);
			AddChild (background, 5);
			background.Position = new CCPoint (size.Width / 2, size.Height / 2);

			// Each label button is bound to one setter callback; the tag is set on the menu item
			// only.
			AddMenuItem ("Sound/Music On", toggleMusicSoundOn, 1);
			AddMenuItem ("Sound/Music Off", toggleMusicSoundOff, 2);
			AddMenuItem ("Sound Only", toggleSoundOnly, 3);
			AddMenuItem ("Music Only", toggleMusicOnly, 3);

			menu.AlignItemsVertically (5);

			CCPoint menuPos = new CCPoint (size.Width / 2, size.Height / 2.2f);
			AddChild (menu, 100);
			menu.Position = menuPos;

			CCLabel title = new CCLabel("Sound Configuration", "Chicken Butt.ttf", 70, CCLabelFormat.SystemFont);

			title.Color = new CCColor3B (255, 255, 0);
			AddChild(title, 1000);
			title.Position = new CCPoint (size.Width / 2, (size.Height / 2) + 190);

			CCLabel message = new CCLabel("(*Settings will be saved.)", "Chicken Butt.ttf", 35, CCLabelFormat.SystemFont);

			message.Color = new CCColor3B (255, 0, 0);
			AddChild(message, 1000);
			message.Position = new CCPoint (size.Width / 2, 30);

			ShowHomeMenuIcon ();
		}

		public void toggleMusicSoundOn(Object pSender)
		{
			GameStateManager.isMusicOn = true;
			GameStateManager.isSoundOn = true;

			// The splash scene is built on this layer's GameView, so the layer must be attached to
			// a view before any button is pressed.
			if (startUp)
			{
				CCScene splashScene = new CCScene (this.GameView);
				CCLayer splashLayer = new LucidSplashLayer ();
				splashScene.AddChild (splashLayer);
				Director.ReplaceScene (splashScene);
			}
			else
			{

				// Starts the home music only when nothing is already playing, so a running track
				// is not restarted.
				if (!CCAudioEngine.SharedEngine.BackgroundMusicPlaying) 
				{
					CCAudioEngine.SharedEngine.BackgroundMusicVolume = 1.0f;

					soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
				}

				base.Director.PopScene ();
            }
		}

		public void toggleMusicSoundOff(Object pSender)
		{
			GameStateManager.isMusicOn = false;
			GameStateManager.isSoundOn = false;

			if (startUp)
			{
				CCScene splashScene = new CCScene (this.GameView);
				CCLayer splashLayer = new LucidSplashLayer ();
				splashScene.AddChild (splashLayer);
				Director.ReplaceScene (splashScene);
			}
			else
			{
				soundBoard.StopMusic ();

				base.Director.PopScene ();
			}
		}

		public void toggleSoundOnly(Object pSender)
		{
			GameStateManager.isMusicOn = false;
			GameStateManager.isSoundOn = true;

			if (startUp)
			{
				CCScene splashScene = new CCScene (this.GameView);
				CCLayer splashLayer = new LucidSplashLayer ();
				splashScene.AddChild (splashLayer);
				Director.ReplaceScene (splashScene);
			}
			else
			{
				soundBoard.StopMusic ();
				base.Director.PopScene ();
			}
		}

		public void toggleMusicOnly(Object pSender)
		{
			GameStateManager.isMusicOn = true;
			GameStateManager.isSoundOn = false;

			if (startUp)
			{
				CCScene splashScene = new CCScene (this.GameView);
				CCLayer splashLayer = new LucidSplashLayer ();
				splashScene.AddChild (splashLayer);
				Director.ReplaceScene (splashScene);
			}
			else
			{

				soundBoard.StopMusic ();


				// Unlike the "both on" choice, this always stops the current track and restarts
				// the home music.
				soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);

				base.Director.PopScene ();
			}
		}

		/// <summary>
		/// Performs the same exit as the toggles but leaves both sound flags unchanged.
		/// </summary>
		public void menuCallbackC(Object pSender)
		{
			if (startUp)
			{
				CCScene splashScene = new CCScene (this.GameView);
				CCLayer splashLayer = new LucidSplashLayer ();
				splashScene.AddChild (splashLayer);
				Director.ReplaceScene (splashScene);
			}
			else
			{
				base.Director.PopScene ();
			}
		}

		// Create Button
		public void AddMenuItem (String sButtonName, Action<Object> callbackFunction, int iIndex)
		{
			CCLabel buttonLabel = new CCLabel(sButtonName, "Chicken Butt.ttf", 50, CCLabelFormat.SystemFont);

			CCMenuItem menuItem = new CCMenuItemLabel (buttonLabel, callbackFunction); 

			CCFiniteTimeAction colorActionDark =   new CCTintTo(1, 255, 255, 0);
			// Each label tints to yellow over one second when created.
			buttonLabel.RunAction(colorActionDark);

			menuItem.Tag = iIndex;
			menu.AddChild (menuItem, 100, 0);
		}

		public void ShowHomeMenuIcon()
		{
			CCSprite ccsHomeMenuIcon = new CCSprite (GameVars.homeMenuIcon);
			CCSprite ccsSelectHomeMenuIcon = new CCSprite (GameVars.homeMenuIcon);

            // A grey tint on the copy gives the icon a pressed look while it is selected.
            ccsSelectHomeMenuIcon.Color = new CCColor3B (128, 128, 128);
            CCMenuItem CCButtonHomeMenu = new CCMenuItemImage(ccsHomeMenuIcon, 
				                              ccsSelectHomeMenuIcon, 
				                              ccsHomeMenuIcon, ActionMainMenu);

            CCMenu HomeMenu = new CCMenu ();

			HomeMenu.AddChild (CCButtonHomeMenu, 10, 0);
            // The menu is placed 44 units in from the top-right corner of the board.
            HomeMenu.Position = new CCPoint (GameVars.gameBoardSize.Width - 44, GameVars.gameBoardSize.Height - 44);
			HomeMenu.Tag = 310;
			this.AddChild (HomeMenu, 1000);     
		}

		public void ActionMainMenu (Object caller)
		{
			// The click sound plays only when sound effects are enabled.
			if (GameStateManager.isSoundOn) 
			{
				soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
			}

			base.Director.PopScene ();
		}
	}
}
