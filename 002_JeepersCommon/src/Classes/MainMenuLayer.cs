/*
 * Builds the main menu: a background, a play item and five side buttons, each wrapped in its own
 * CCMenu, with their layout chosen by the GameVars.gamePack string. Each button callback plays a
 * menu sound and then switches to a new layer through GameController, except the sound button,
 * which pushes a scene so the menu stays underneath. Starting a game first passes an app rating
 * check, a demo purchase prompt and, when ads are on, a connectivity check.
 */
namespace Jeepers.Classes
{
	using CocosSharp;
	using System.Collections.Generic;

	using Microsoft.Xna.Framework;

	using Jeepers;
	using Jeepers.Control;
	using Jeepers.Model;
	using System;

	class MainMenuLayer : CCLayer
	{
		/// <summary>
		/// Public so other code can reach the menu background; it is added at z-order 5, below
		/// every menu and label.
		/// </summary>
		public CCSprite m_background;

		private void CreateTouchListener()
		{
			var touchListener = new CCEventListenerTouchAllAtOnce();
			touchListener.OnTouchesMoved = HandleTouchesMoved;
			touchListener.OnTouchesBegan = HandleTouchesBegan;

			AddEventListener(touchListener);
		}

		private void HandleTouchesBegan(List<CCTouch> arg1, CCEvent arg2)
		{

		}
		private void HandleTouchesMoved(List<CCTouch> touches, CCEvent touchEvent)
		{
			var locationInNode = touches[0].Location;
		}

		/// <summary>
		/// One sound controller per layer, shared by all button callbacks for their click sounds
		/// and music.
		/// </summary>
		SoundControllerAdvanced soundBoard = new SoundControllerAdvanced();

		public MainMenuLayer()
			: base()
		{



			// Any exception while building is logged under "MainMenuLayer"; nodes added before the
			// failure stay on the layer, so the menu can appear half built.
			try
			{
				CCSize contentSize = GameVars.gameBoardSize;

				m_background = new CCSprite(GameVars.homeScreenMenuGraphic);

				AddChild(m_background, 5);
				m_background.Position = new CCPoint(contentSize.Width / 2, contentSize.Height / 2);

				var playButton = new CCSprite(GameVars.homeScreenPlayButtonGraphic);
				// Both images use the same graphic with no tint, so unlike the other buttons the
				// play item does not darken when pressed.
				var playButtonSelect = new CCSprite(GameVars.homeScreenPlayButtonGraphic);




				// CCMenuItemImage takes normal, selected and disabled images, followed by the
				// callback run on tap.
				CCMenuItem oPlayItem = new CCMenuItemImage(playButton, playButtonSelect, playButtonSelect, menuCallbackStartGame);

				Animator oAnimator = new Animator();
				float xOffsetIntialPosition = 225; // X offset of the frame's initial position from the centre of the screen
				float yOffsetIntialPosition = -20; // Y offset of the frame's initial position from the centre of the screen

				// Centred horizontally at 40% of the board height; on a 1024 by 768 board this
				// gives (512, 307.2).
				var animatePos = new CCPoint(contentSize.Width / 2, contentSize.Height / 2.5f);

				var howToPlayButton = new CCSprite(GameVars.buttonHowToPlay);
				var howToPlayButtonSelect = new CCSprite(GameVars.buttonHowToPlay);
				// Scaling each colour channel by 128/255 roughly halves its brightness, giving the
				// pressed look.
				howToPlayButtonSelect.Color = new CCColor3B(128, 128, 128);

				var theStoryButton = new CCSprite(GameVars.buttonTheStory);
				var theStoryButtonSelect = new CCSprite(GameVars.buttonTheStory);
				theStoryButtonSelect.Color = new CCColor3B(128, 128, 128);

				CCSprite spriteLeaderboardButton = new CCSprite(GameVars.buttonLeaderboard);
				CCSprite spriteLeaderboardButtonSelect = new CCSprite(GameVars.buttonLeaderboard);
				spriteLeaderboardButtonSelect.Color = new CCColor3B(128, 128, 128);

				CCSprite soundToggleButton = new CCSprite(GameVars.buttonSoundToggle);
				CCSprite soundToggleButtonSelect = new CCSprite(GameVars.buttonSoundToggle);
				soundToggleButtonSelect.Color = new CCColor3B(128, 128, 128);

				CCSprite cheatCodeButton = new CCSprite(GameVars.buttonCheat);
				CCSprite cheatCodeButtonSelect = new CCSprite(GameVars.buttonCheat);
				cheatCodeButtonSelect.Color = new CCColor3B(128, 128, 128);

				CCMenuItem oSound = new CCMenuItemImage(soundToggleButton, soundToggleButtonSelect, soundToggleButton, ActionToggleSound);

				CCMenuItem mnuLeaderBoard = new CCMenuItemImage(spriteLeaderboardButton, spriteLeaderboardButtonSelect, spriteLeaderboardButton, ActionLeaderBoard);

				CCMenuItem howToPlayItem = new CCMenuItemImage(howToPlayButton, howToPlayButtonSelect, howToPlayButton, ActionHowToPlay);

				CCMenuItem theStoryItem = new CCMenuItemImage(theStoryButton, theStoryButtonSelect, theStoryButton, ActionTheStory);

				CCMenuItem cheatCodeItem = new CCMenuItemImage(cheatCodeButton, cheatCodeButtonSelect, cheatCodeButton, ActionCheatCodes);


				// Each item gets its own menu so every button can be placed independently of the
				// others.
				CCMenu subMnuSound = new CCMenu();
				CCMenu subMnuLeaderBoard = new CCMenu();
				CCMenu subMnuHowToPlay = new CCMenu();
				CCMenu subMnuTheStory = new CCMenu();
				CCMenu subMnuCheatCode = new CCMenu();

				subMnuSound.AddChild(oSound, 10);
				subMnuLeaderBoard.AddChild(mnuLeaderBoard, 10);
				subMnuHowToPlay.AddChild(howToPlayItem, 10);
				subMnuTheStory.AddChild(theStoryItem, 10);
				subMnuCheatCode.AddChild(cheatCodeItem, 10);

				CCSize windowSize = GameVars.gameBoardSize;

				// Pack names are matched exactly; any value that matches no case uses the default
				// layout.
				switch (GameVars.gamePack)
				{
					case "JeepersHalloween":
						{
							CCMenu oMenu = new CCMenu();
							oPlayItem.Tag = 100;
							oMenu.AddChild(oPlayItem, 100);
							oMenu.Enabled = true;

							AddChild(oMenu, 100);
							oMenu.Position = animatePos;

							// Two columns 128 units in from each side edge, with rows 120, 208 and
							// 296 below the top, 88 units apart.
							subMnuLeaderBoard.Position = new CCPoint(128, windowSize.Height - 120);
							subMnuSound.Position = new CCPoint(128, windowSize.Height - 208);
							subMnuHowToPlay.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 120);
							subMnuTheStory.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 208);
							subMnuCheatCode.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 296);

							CCSprite headphones = new CCSprite(GameVars.headphonesSmall);
							headphones.Position = new CCPoint(windowSize.Width / 2 - 280, 40);

							CCLabel headphonesHint = new CCLabel("(Best when played with headphones)", "ARIAL", 10, CCLabelFormat.SystemFont);
							headphonesHint.Position = new CCPoint(windowSize.Width / 2 + 40, 40);
							headphonesHint.Tag = 123;

							AddChild(headphonesHint, 100);

							headphones.Tag = 124;
							AddChild(headphones, 100);

							// Two ghost animations flank the play button: with offsets of 225 and
							// -20, the left one sits 225 units left of it and the right one 210
							// units right, both 20 units lower.
							oAnimator.Animate(this, new CCPoint(animatePos.X - xOffsetIntialPosition, animatePos.Y + yOffsetIntialPosition), "white_ghost_anim", 12, 555, 1028, 1f);
							oAnimator.Animate(this, new CCPoint(animatePos.X + (xOffsetIntialPosition - 15), animatePos.Y + yOffsetIntialPosition), "white_ghost_anim", 12, 556, 1029, 1f);

						}
						break;

					case "JeepersChristmas":
						{

							CCMenu oMenu = new CCMenu();
							oPlayItem.Tag = 100;
							oMenu.AddChild(oPlayItem, 100);

							var basePosition = new CCPoint(contentSize.Width / 2, contentSize.Height / 2.4f);

							AddChild(oMenu, 100);
							oMenu.Position = basePosition;

							// Moves the five side buttons 100 units further down than the standard
							// layout, so the leaderboard button sits at height minus 220.
							int offsetY = 100;

							subMnuLeaderBoard.Position = new CCPoint(128, windowSize.Height - (120 + offsetY));
							subMnuSound.Position = new CCPoint(128, windowSize.Height - (208 + offsetY));
							subMnuHowToPlay.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - (120 + offsetY));
							subMnuTheStory.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - (208 + offsetY));
							subMnuCheatCode.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - (296 + offsetY));

							GameEffects.Effects ef = new GameEffects.Effects();
							// Adds falling snow to this layer.
							ef.Snow(this);

							CCSprite headphones = new CCSprite(GameVars.headphonesSmall);
							headphones.Position = new CCPoint(windowSize.Width / 2 - 280, 60);

							CCLabel headphonesHint = new CCLabel("(Best when played with headphones)", "ARIAL", 10, CCLabelFormat.SystemFont);
							headphonesHint.Position = new CCPoint(windowSize.Width / 2 + 40, 60);
							headphonesHint.Tag = 123;

							AddChild(headphonesHint, 100);

							headphones.Tag = 124;
							AddChild(headphones, 100);

							oAnimator.Animate(this, new CCPoint(windowSize.Width / 2, windowSize.Height / 2), "main_menu_blink_anim", 8, 555, 1028, 3f);
						}
						break;
					case "JeepersWorlds":
						{

							CCMenu oMenu = new CCMenu();
							oPlayItem.Tag = 100;
							// The tag lets the next line fetch the play item back out of the menu
							// to start its pulse action.
							oMenu.AddChild(oPlayItem, 500);

							oMenu.GetChildByTag(100).RunAction(oAnimator.GetPulseActionEase());

							// 55 units left of centre and 90 units above the 1/2.4 height line
							// used by the Christmas layout.
							var animatePos2 = new CCPoint(contentSize.Width / 2 - 55, contentSize.Height / 2.4f + 90);

							AddChild(oMenu, 100);
							oMenu.Position = animatePos2;

							// The story button is hidden rather than removed, so it is still
							// tagged and added below but cannot be seen.
							subMnuTheStory.Visible = false;

							// Buttons are placed relative to the play item: sound and leaderboard
							// 210 units to its left, how to play and cheats 200 to its right, with
							// rows 15 above and 55 below it.
							subMnuHowToPlay.Position = new CCPoint(animatePos2.X + 200, animatePos2.Y + 15);
							subMnuLeaderBoard.Position = new CCPoint(animatePos2.X - 210, animatePos2.Y - 55);
							subMnuSound.Position = new CCPoint(animatePos2.X - 210, animatePos2.Y + 15);
							subMnuCheatCode.Position = new CCPoint(animatePos2.X + 200, animatePos2.Y - 55);

							CCSprite headphones = new CCSprite(GameVars.headphonesSmall);
							headphones.Position = new CCPoint(windowSize.Width - 50, 40);

						}
						break;

					default: // Standard
						{
							CCMenu oMenu = new CCMenu();
							oPlayItem.Tag = 100;
							oMenu.AddChild(oPlayItem, 100);


							AddChild(oMenu, 100);
							oMenu.Position = animatePos;

							subMnuLeaderBoard.Position = new CCPoint(128, windowSize.Height - 120);
							subMnuSound.Position = new CCPoint(128, windowSize.Height - 208);
							subMnuHowToPlay.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 120);
							subMnuTheStory.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 208);
							subMnuCheatCode.Position = new CCPoint(windowSize.Width - 128, windowSize.Height - 296);

							CCSprite headphones = new CCSprite(GameVars.headphonesSmall);
							headphones.Position = new CCPoint(windowSize.Width / 2 - 280, 40);

							// Unlike the other packs, this hint uses standardLabelFontE and the
							// label constructor without a CCLabelFormat.
							CCLabel headphonesHint = new CCLabel("(Best when played with headphones)", GameVars.standardLabelFontE, 10);
							headphonesHint.Position = new CCPoint(windowSize.Width / 2 + 40, 40);
							headphonesHint.Tag = 123;

							AddChild(headphonesHint, 100);

							headphones.Tag = 124;
							AddChild(headphones, 100);

							oAnimator.Animate(this, new CCPoint(animatePos.X - xOffsetIntialPosition, animatePos.Y + yOffsetIntialPosition), "white_ghost_anim", 12, 555, 1028, 1f);
							oAnimator.Animate(this, new CCPoint(animatePos.X + (xOffsetIntialPosition - 15), animatePos.Y + yOffsetIntialPosition), "white_ghost_anim", 12, 556, 1029, 1f);

						}

						break;
				}

				// Tags and adding happen after the switch, so each layout only sets positions;
				// z-order 1000 keeps these buttons above the play menu and labels at 100.
				subMnuSound.Tag = 510;
				AddChild(subMnuSound, 1000);
				subMnuLeaderBoard.Tag = 410;
				AddChild(subMnuLeaderBoard, 1000);
				subMnuHowToPlay.Tag = 210;
				AddChild(subMnuHowToPlay, 1000);
				subMnuTheStory.Tag = 310;
				AddChild(subMnuTheStory, 1000);
				subMnuCheatCode.Tag = 610;
				AddChild(subMnuCheatCode, 1000);
			}
			catch (Exception ex)
			{
				GameVars.LogError("MainMenuLayer", ex.Message);
			}
		}

		/// <summary>
		/// Eases up to full size over 0.75 seconds and down to 95% over 0.25, giving a one second
		/// pulse that repeats until the item's actions are stopped.
		/// </summary>
		public void md_PulsateMenuItem(CCMenuItem pItem)
		{
			CCEaseInOut scaleUp = new CCEaseInOut(new CCScaleTo(0.75f, 1f, 1f), 2f);
			CCFiniteTimeAction scaleDown = new CCEaseInOut(new CCScaleTo(0.25f, 0.95f, 0.95f), 2f);

			CCAction pulsate = new CCRepeatForever(new CCSequence(scaleUp, scaleDown));

			pItem.RunAction(pulsate);
		}

		public void ActionToggleSound(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.standardMenuSound);

			// Pushing instead of replacing keeps this menu's scene on the director's stack, so
			// popping the sound screen returns here.
			CCScene soundCheckMenuScreenScene = new CCScene(this.GameView);
			CCLayer soundLayer = new SoundCheckMenuLayer(false);
			soundCheckMenuScreenScene.AddChild(soundLayer, 0);

			this.Director.PushScene(soundCheckMenuScreenScene);
		}


		public void CallbackResetTrainingFlag(IAsyncResult ar)
		{
			try
			{
				// EndShowMessageBox gives the index of the pressed button, or null if the box was
				// dismissed; only index 0, the first button, resets the training flags.
				var result = Guide.EndShowMessageBox(ar);

				if (result == 0)
				{
					GameStateManager.ResetTrainingFlags();
				}
			}
			catch (InvalidOperationException ex)
			{
				GameVars.LogError("CallbackResetTrainingFlag", ex.Message);
			}
		}

		public void ActionLeaderBoard(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			// Leaderboard music loops at the shared sub-menu volume and starts before the scene
			// change.
			this.soundBoard.PlayMusic(GameVars.leaderBoardMusic, GameVars.subMenuGameMusicVolume, true);

			GameController.GoToSceneUsingLayer(new LeaderBoardLayer());
		}



		public void ActionHowToPlay(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			GameController.GoToSceneUsingLayer(new HowToPlayLayer());
		}

		public void ActionTheStory(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			GameController.GoToSceneUsingLayer(new TheStoryLayer());
		}

		public void ActionCheatCodes(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
			GameController.GoToSceneUsingLayer(new CheatCodeMenuLayer());
		}

		public void menuCallbackStartGame(object pSender)
		{
			this.soundBoard.PlaySoundEffect(GameVars.startGameMenuSound);

			// Do the rating process
			if (!GameVars.CheckAppRating()) return;

			// The purchase dialog does not stop the flow: a demo player still continues to the
			// checks below.
			if (GameVars.IsDemoVersion())
			{
				// Show the purchase game dialog
				GameVars.PurchaseGame();
			}

			// With ads on, the game starts only when InternetStatus reports a connection;
			// otherwise a NoAdsAvailableMenuLayer is shown instead.
			if (GameVars.adsOn)
			{
				// Check if we have internet connectivity else pop-up.
				if (GameVars.InternetStatus())
				{
					GameController.GoToSceneUsingLayer(new DifficultySelectionMenuLayer(1, GameVars.gamePack));
				}
				else
				{
					GameController.GoToSceneUsingLayer(new NoAdsAvailableMenuLayer());
				}
			}
			else
			{
				GameController.GoToSceneUsingLayer( new DifficultySelectionMenuLayer( 1, GameVars.gamePack ) );
 				return;
			}
		}



		
		
		
		
		
		
		public override void OnEnter()
		{
			base.OnEnter();

			// Runs schedUpdate every 2 seconds while the layer is active, scheduled after the base
			// OnEnter has run.
			Schedule(schedUpdate, 2);
		}
		public override void OnExit()
		{
			base.OnExit();
		}
		public void schedUpdate(float dt)
		{
			
		}

		~MainMenuLayer()
		{
			
		}
	}
}
