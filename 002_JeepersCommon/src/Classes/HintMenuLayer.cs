namespace Jeepers.Classes
{
	using CocosSharp;
	using Jeepers.Control;
	using Jeepers.Model;

	/// <summary>
	/// Shows the level hint menu.  Each level has a hint that can be accessed to help the player.
	/// </summary>
	internal class HintMenuLayer : StandardMenuLayer
	{
		public HintMenuLayer() : base( true)
		{

			int titleHeight = 40;
			
			AddBackground( false );

			ShowMenuTitle("Jeepers! GamePlay Hint" , titleHeight);
			
			
			ShowTowerFlags();
			
			DecorateForChristmas();


			ShowHomeMenuIcon();

			// Reads the hint once, so GameVars.levelHintText must hold the current level's hint
			// before this layer is constructed.
			AddCenteredMessage(GameVars.levelHintText, 20 , 350, 250);

			ShowOKButton();
		}//CTOR

	}//class
}//ns
