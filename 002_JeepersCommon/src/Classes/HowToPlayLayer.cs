/*
 * Builds the how-to-play screen: over a black base graphic, it centers a background sprite and the
 * instructions graphic on the game board, then adds the home menu icon for leaving.
 */
namespace Jeepers.Classes
{
	using CocosSharp;
	using Jeepers.Control;
	using Jeepers.Model;

	/// <summary>
	/// Shows how to play menu.
	/// </summary>
	internal class HowToPlayLayer : StandardMenuLayer
	{

		public HowToPlayLayer()
			: base( GameVars.blackBackgroundGraphic , false )
		{


			CCSprite standardLargeStar = new CCSprite(GameVars.standardBackgroundGraphic);
			
			CCSprite howToPlayMenu = new CCSprite(GameVars.howToPlayMenuGraphic );
			
			
			AddChild(standardLargeStar, 5);
			
			// Z-order 6 is above the background's 5, so the instructions draw on top of it.
			AddChild(howToPlayMenu, 6 );
			
		
			
			standardLargeStar.Position = new CCPoint( GameVars.gameBoardSize.Width / 2 , GameVars.gameBoardSize.Height /2 );

			howToPlayMenu.Position = new CCPoint( GameVars.gameBoardSize.Width / 2 , GameVars.gameBoardSize.Height /2 );




			ShowHomeMenuIcon();


		}//CTOR

	}//Class
}//ns
