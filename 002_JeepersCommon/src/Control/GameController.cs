using System;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Model;

namespace Jeepers.Control
{
	/// <summary>
	/// Starts the game in the view and switches between its scenes.
	/// </summary>
	public static class GameController
	{
		private static CCGameView m_gameView;

		public static void Initialize(CCGameView gameView, CustomActivity activity)
		{
			try
			{
				GameVars.mainActivity = activity;
				m_gameView = gameView;

				gameView.DesignResolution = new CCSizeI((int)GameVars.gameBoardSize.Width, (int)GameVars.gameBoardSize.Height);
				gameView.ResolutionPolicy = CCViewResolutionPolicy.ShowAll;

				// First start: choose sound and music, then the splash screens and the main menu.
				CCScene scene = new CCScene(gameView);
				scene.AddChild(new SoundCheckMenuLayer(true));
				gameView.RunWithScene(scene);
			}
			catch (Exception ex)
			{
				GameVars.LogError("GameController.Initialize", ex.Message);
			}
		}

		/// <summary>
		/// Replaces the running scene with a new scene holding layer.
		/// </summary>
		public static void GoToSceneUsingLayer(CCLayer layer)
		{
			GoToScene(SceneHolding(layer));
		}

		/// <summary>
		/// Pushes a new scene holding layer over the running one (the layer leaves with Director.PopScene).
		/// </summary>
		public static void PushSceneUsingLayer(CCLayer layer)
		{
			try
			{
				m_gameView.Director.PushScene(SceneHolding(layer));
			}
			catch (Exception ex)
			{
				GameVars.LogError("GameController.PushSceneUsingLayer", ex.Message);
			}
		}

		public static void GoToScene(CCScene scene)
		{
			try
			{
				m_gameView.Director.ReplaceScene(scene);
			}
			catch (Exception ex)
			{
				GameVars.LogError("GameController.GoToScene", ex.Message);
			}
		}

		private static CCScene SceneHolding(CCLayer layer)
		{
			CCScene scene = new CCScene(m_gameView);
			scene.AddChild(layer);
			return scene;
		}
	}
}
