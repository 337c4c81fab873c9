using System;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;

namespace Jeepers.Utils
{
	public static class GameUtils
	{
		/// <summary>
		/// The stage (1, 2, 3, 4) of a level: four levels a stage.
		/// </summary>
		public static int GetStageIndex(int levelNumber)
		{
			return (levelNumber - 1) / 4 + 1;
		}

		public static void ShowInGameMessage(string title, string message)
		{
			try
			{
				GameController.PushSceneUsingLayer(new InGameMessageLayer(title, message));
			}
			catch (Exception ex)
			{
				GameVars.LogError("GameUtils.ShowInGameMessage", ex.Message);
			}
		}

		public static void ShowInGameMessageWithIcon(string title, string message, string powerIcon, string activatorIcon)
		{
			try
			{
				GameController.PushSceneUsingLayer(new InGameMessageLayer(title, message, powerIcon, activatorIcon));
			}
			catch (Exception ex)
			{
				GameVars.LogError("GameUtils.ShowInGameMessageWithIcon", ex.Message);
			}
		}

		/// <summary>
		/// The hit box of a sprite: its box at half width and half height, about the same centre.
		/// </summary>
		public static CCRect scaleRect(CCRect rect)
		{
			float width = rect.Size.Width * 0.5f;
			float height = rect.Size.Height * 0.5f;
			float centerX = rect.Origin.X + rect.Size.Width / 2f;
			float centerY = rect.Origin.Y + rect.Size.Height / 2f;

			return new CCRect(centerX - width / 2f, centerY - height / 2f, width, height);
		}
	}
}
