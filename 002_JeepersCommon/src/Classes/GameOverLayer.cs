namespace Jeepers.Classes
{
	using CocosSharp;
	using Jeepers.Control;
	using Jeepers.Model;

    /// <summary>
    /// Layer we display when the game is over.
    /// </summary>
    internal class GameOverLayer : StandardMenuLayer
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="GameOverLayer"/> class.
        /// </summary>
        public GameOverLayer()
			:base( GameVars.emptyMenuGrahic, true)
		{

			base.OnEnter();

			string gameOverMessage = "Thank you so much for playing Jeepers! Worlds.  More Jeepers! are on the way.  Check back in the App Store soon!\n\nSincerely,\nBluefin Studios";

 
		
			AddBackground(false);

			ShowMenuTitle( "Game Over!", 60);


			DecorateForChristmas();

			AddCenteredMessage(gameOverMessage, 23, 500, 250);


			ShowOKButton();

		}//CTOR

		/// <summary>
		/// Default callback procedure that is run when the OK button is pressed.
		/// </summary>
		/// <param name="caller">Caller.</param>
		public void customOKAction(object caller)
		{


			soundBoard.PlaySoundEffect( GameVars.standardMenuSound );

			soundBoard.PlayMusic( GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true );

			// Leaves the game-over screen by going to a new main menu scene.
			GameController.GoToSceneUsingLayer( new MainMenuLayer() );

		}//customOKAction

		
		/// <summary>
		/// Shows the button in the center of the menu that is clicked when the user wants to dismiss the menu.
		/// </summary>
		public override void ShowOKButton()
		{
			// The same OK graphic is used for the normal, selected and disabled images, so the
			// button looks the same in every state. Pressing it runs customOKAction.
			CCMenuItem button = new CCMenuItemImage( OKButton(), OKButton(),  OKButton() ,customOKAction );
			button.Tag = (int)MenuButtonIDs.OK;
			
			CCMenu okMenu = new CCMenu();
			okMenu.AddChild(button, 1050, 0 );
			this.AddChild( okMenu , topLayer );

			// Sits 130 units below the board center, beneath the centered message.
			okMenu.Position = new CCPoint( GameVars.gameBoardCenter.X ,  GameVars.gameBoardCenter.Y - 130);

		}//ShowOKButton
	}//class

}//ns
