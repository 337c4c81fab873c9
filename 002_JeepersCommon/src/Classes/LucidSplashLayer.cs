/*
 * Runs a timed splash screen: a black background, a logo and two text labels fade in, optional
 * music starts, and two one-shot callbacks are scheduled. The logo blinks by stacking a closed-eye
 * sprite over it and then a fresh open-eye sprite on top, relying on z-order rather than swapping
 * textures. Both the timer and any touch lead to a ZenmeNoPresentsSplashLayer.
 */
namespace Jeepers.Classes
{
	using CocosSharp;
	using System.Collections.Generic;

	using Microsoft.Xna.Framework;

	using Jeepers;
	using Jeepers.Control;
	using Jeepers.Model;

	class LucidSplashLayer : CCLayer
	{
		SoundControllerAdvanced soundBoard = new SoundControllerAdvanced();

		public LucidSplashLayer()
		{
			OnEnter();
			CreateTouchListener();
			ShowBackground();
			ShowLucidLogo();
			ShowLucidTitle();
			DoMusic();

			var thrSprite = new CCSprite(GameVars.towerMenuPallet);

			// With a repeat count of 0 each callback runs once: the blink after a 5.5 second
			// delay, the scene change after its 8 second interval.
			Schedule(BlinkDarkCrystalEyes, 1, 0, 5.5f);
			Schedule(MoveToNextSplashScene, 8, 0, 0f);
		}

		void DoMusic()
		{
			// Play the splash screen audio
			if (GameStateManager.isMusicOn)
			{
				// Half volume, not looped, and only when the saved music setting is on.
				soundBoard.PlayMusic(GameVars.lucidSplashScreenMusic, 0.5f, false);

			}
		}

		void ShowBackground()
		{
			var background = new CCSprite(GameVars.blackBackgroundGraphic);
			background.Position = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
			this.AddChild(background, 5);
		}

		void ShowLucidLogo()
		{
			var lucidLogo = new CCSprite(GameVars.lucidLogOpenEyes);
			lucidLogo.Scale = 2.5f;
			lucidLogo.Position = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
			this.AddChild(lucidLogo, 6);

			lucidLogo.RunAction(new CCFadeIn(5));


		}

		void ShowLucidTitle()
		{
			CCLabel lucidLabel = new CCLabel("Brightmoor Games, Inc.", GameVars.standardLabelFontD, 70, CCLabelFormat.SystemFont);
			lucidLabel.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y + 50);

			CCLabel lucidLabel2 = new CCLabel("Powerful, Intuitive, Clear.", GameVars.standardLabelFontD, 45, CCLabelFormat.SystemFont);
			lucidLabel2.Position = new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 10);

			AddChild(lucidLabel, 100);
			AddChild(lucidLabel2, 100);

			lucidLabel.RunAction(new CCFadeIn(5));
			lucidLabel2.RunAction(new CCFadeIn(5));

			// Runs alongside the fade, so each label grows to 105% over 3 seconds while still
			// fading in over 5.
			lucidLabel.RunAction(new CCScaleTo(3, 1.05f));
			lucidLabel2.RunAction(new CCScaleTo(3, 1.05f));
		}

		public void MoveToNextSplashScene(float dt)
		{
			// Cancels pending callbacks, such as a blink not yet finished, before leaving the
			// layer.
			this.UnscheduleAll();
			GameController.GoToSceneUsingLayer(new ZenmeNoPresentsSplashLayer());

		}

		public void BlinkDarkCrystalEyes(float dt)
		{
			var lucidLogoBlinkingEyes = new CCSprite(GameVars.lucidLogClosedEyes);
			lucidLogoBlinkingEyes.Scale = 2.5f;
			// Three units lower than the open-eye logo and at z-order 7, so it covers that logo.
			lucidLogoBlinkingEyes.Position = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2 - 3);
			this.AddChild(lucidLogoBlinkingEyes, 7);

			// Runs once, 0.0625 seconds later, adding an open-eye logo at z-order 8 over the
			// closed eyes.
			Schedule(OpenDarkCrstalEyes, 1, 0, 0.0625f);
		}

		public void OpenDarkCrstalEyes(float dt)
		{
			var lucidLogoOpenEyes = new CCSprite(GameVars.lucidLogOpenEyes);
			lucidLogoOpenEyes.Scale = 2.5f;
			lucidLogoOpenEyes.Position = new CCPoint(GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);
			this.AddChild(lucidLogoOpenEyes, 8);
		}

		public override void OnExit()
		{
			base.OnExit();
		}

		private void NextScene()
		{
			GameController.GoToSceneUsingLayer(new ZenmeNoPresentsSplashLayer());
		}

		#region touch handling

		private void CreateTouchListener()
		{
			var touchListener = new CCEventListenerTouchAllAtOnce();
			touchListener.OnTouchesBegan = HandleTouchesBegan;

			AddEventListener(touchListener);
		}

		private void HandleTouchesBegan(List<CCTouch> arg1, CCEvent arg2)
		{
			this.NextScene();

		}
		#endregion

	}
}
