using CocosSharp;
using Jeepers.Model;
namespace Jeepers.Classes
{
	internal class TheStoryLayer : StandardMenuLayer
	{
		public TheStoryLayer()
			: base(GameVars.blackBackgroundGraphic, restartMusic: true)
		{
			var ccsprite = new CCSprite("the_story");
			AddChild(ccsprite, 5);
			ccsprite.Position = new CCPoint(GameVars.gameBoardSize.Width / 2f, GameVars.gameBoardSize.Height / 2f);
			restartMusic = false;
			ShowHomeMenuIcon();
		}
	}
}
