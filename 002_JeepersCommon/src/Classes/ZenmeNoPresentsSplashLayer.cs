/*
 * Shows the startup splash: a black backdrop with the splash image over it, the home music when
 * music is on, and a timer that goes to the main menu after 1.5 seconds. A touch cancels the timer
 * and goes to the main menu at once.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Control;
using Jeepers.Model;

namespace Jeepers.Classes
{
	internal class ZenmeNoPresentsSplashLayer : CCLayer
	{
		private SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();
		public CCSprite m_background;
		public int m_iSplashDelay = 0;

		public ZenmeNoPresentsSplashLayer ()
		{
			OnEnter ();
			CreateTouchListener ();

			m_iSplashDelay = 0;

			CCSize gameBoardSize = GameVars.gameBoardSize;

			m_background = new CCSprite (GameVars.blackBackgroundGraphic);
			AddChild (m_background, 5);
			m_background.Position = new CCPoint (gameBoardSize.Width / 2.0f, gameBoardSize.Height / 2.0f);

			if (GameStateManager.isMusicOn == true) {
				soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			}

			// m_background is reused; the black sprite stays a child beneath this image, which
			// sits 24 above centre.
			m_background = new CCSprite (GameVars.lucidSecondSplash);
			AddChild (m_background, 5);
			m_background.Position = new CCPoint (gameBoardSize.Width / 2.0f, gameBoardSize.Height / 2.0f + 24.0f);
			// An interval of 1.5 with repeat 0 makes MoveToMainMenu fire once.
			Schedule (MoveToMainMenu, 1.5f, 0u, 0f);
		}

		public override void OnExit ()
		{
			base.OnExit ();
		}
	
		public void callbackJeepersNote(IAsyncResult ar)
		{
			try
			{
				Guide.EndShowMessageBox(ar);
			}
			catch (System.InvalidOperationException ex)
			{
				GameVars.LogError ("callbackJeepersNote", ex.Message);
			}
		}

		public void MoveToMainMenu(float dt)
		{
			GameController.GoToSceneUsingLayer(new MainMenuLayer());
		}

		private void NextScene ()
		{
			GameController.GoToSceneUsingLayer (new MainMenuLayer ());
		}

		private void CreateTouchListener ()
		{
			CCEventListenerTouchAllAtOnce touchListener = new CCEventListenerTouchAllAtOnce ();
			touchListener.OnTouchesBegan = HandleTouchesBegan;
			AddEventListener (touchListener);
		}

		private void HandleTouchesBegan (List<CCTouch> arg1, CCEvent arg2)
		{
			// Cancels the pending MoveToMainMenu so that a touch does not cause a second
			// transition.
			UnscheduleAll ();
			NextScene ();
		}
	}
}
