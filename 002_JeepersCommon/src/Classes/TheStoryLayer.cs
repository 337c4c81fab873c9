/*
 * Shows one story image over the black background, with the home icon to leave; restartMusic is
 * cleared after the base constructor sets it.
 */
using CocosSharp;
using Jeepers.Model;
namespace Jeepers.Classes
{
	internal class TheStoryLayer : StandardMenuLayer
	{
		public TheStoryLayer()
			: base(GameVars.blackBackgroundGraphic, restartMusic: true)
		{
			var storySprite = new CCSprite("the_story");
			AddChild(storySprite, 5);
			storySprite.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
			restartMusic = false;
			ShowHomeMenuIcon();
		}
	}
}
