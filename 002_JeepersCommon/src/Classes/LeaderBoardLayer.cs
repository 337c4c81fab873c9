namespace Jeepers.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using CocosSharp;
	using Jeepers.Control;
	using Jeepers.Layers;
	using Jeepers.Model;

    /// <summary>
    /// The Leader Board Class.
    /// </summary>
    internal class LeaderBoardLayer : CCLayer
	{
		/// <summary>
		/// The normal selection menu.
		/// </summary>
		public NormalSelectionMenu normalSelectionMenu;


		private SoundControllerAdvanced soundBoard = new SoundControllerAdvanced();

        /// <summary>
        /// Initializes a new instance of the <see cref="LeaderBoardLayer"/> class.
        /// </summary>
        public LeaderBoardLayer()
		{

        
            base.OnEnter();

 


			CCSprite leaderBoard = new CCSprite(GameVars.leaderBoardMenuGraphic);
			
			//Make it transparent
			leaderBoard.Opacity = 100;
			
			AddChild(leaderBoard, 0);
			
			leaderBoard.Position = new CCPoint( GameVars.gameBoardSize.Width / 2 , 
			                                   GameVars.gameBoardSize.Height / 2);


			

			List<CCMenu> menus = new List<CCMenu>();

			
			//Sort all the scores that have been gotten from an external source
			//Sort them by level so they will appear as such
			GameStateManager.gameScoresByLevel?.Sort(delegate(GameLevelScore a, GameLevelScore b) { 
				// Sorts the shared static list in place, ascending by level index, so pages follow
				// level order. List.Sort is not stable, so entries with equal indexes may swap.
				// The sort is skipped when the list is null.
				return a.m_iLevelIndex.CompareTo( b.m_iLevelIndex );
				} );
			
			
			
			
			//If there are any scores to display
			if( GameStateManager.gameScoresByLevel != null && GameStateManager.gameScoresByLevel.Count > 0 )
			{
				foreach( GameLevelScore gameLevelScore in GameStateManager.gameScoresByLevel )
				{
					
					// Each score entry becomes one page.
					menus.Add( CreateLevelLeaderBoardMenu( gameLevelScore.levelName, gameLevelScore.scoreData ) );
					
				}//rof
				
				
				CCPoint position = new CCPoint( GameVars.gameBoardSize.Width , 100 );
				// One row and one column, so each level's menu fills a page by itself and the
				// arrows move one level at a time.
				normalSelectionMenu = new NormalSelectionMenu( menus,1,1,position);
				this.AddChild( normalSelectionMenu, 5 );
				
			}//fi
			else
			{
				// Reached when the list is null or empty. normalSelectionMenu then stays null,
				// which is why the arrow callbacks use ?.
				CCLabel noScores = new CCLabel("No Scores" ,  "Chicken Butt.ttf"
				                               ,  100  , CCLabelFormat.SystemFont );
				noScores.HorizontalAlignment = CCTextAlignment.Center;
				noScores.Color = CCColor3B.Yellow;
				noScores.Position = new CCPoint(GameVars.gameBoardCenter.X ,  GameVars.gameBoardCenter.Y + 50);
				this.AddChild(noScores);
			}//esle


			//Add the navigation to the bottom of the screen (menu and fast scrolling controls)
			this.AddChild( new NavigationLayer(  menuCallbackMainMenu , menuCallbackLeftArrow, menuCallbackRightArrow , "YELLOW"  ), 1000 );

		}//CTOR



		/// <summary>
		/// Menus the state of the callback main menu.
		/// </summary>
		/// <param name="pSender">P sender.</param>
		void menuCallbackMainMenu (object pSender)
		{
			// Sound and music here follow the player's settings.
			if( GameStateManager.isSoundOn == true )
			{
				soundBoard.PlaySoundEffect( GameVars.standardMenuSound );
			}

			if( GameStateManager.isMusicOn == true )
			{
				soundBoard.PlayMusic( GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true );
			}
			GameController.GoToSceneUsingLayer( new MainMenuLayer() );
			
		}


		/// <summary>
		/// On pressing the back arrow.
		/// </summary>
		/// <param name="pSender">P sender.</param>
		void menuCallbackLeftArrow( object pSender )
		{
			normalSelectionMenu?.back();
			soundBoard.PlaySoundEffect( GameVars.standardMenuSound );
		}//menuCallback_Left


		/// <summary>
		/// On pressing the Right Arrow.
		/// </summary>
		/// <param name="pSender">P sender.</param>
		void menuCallbackRightArrow( object pSender )
		{
			normalSelectionMenu?.forward();
			soundBoard.PlaySoundEffect( GameVars.standardMenuSound );
		}//menuCallback_Right




		

        /// <summary>
        /// Creates the Leader Board Menu
        /// </summary>
        /// <returns>The level leader board menu.</returns>
        /// <param name="scoreDataList">Score data list.</param>
        public CCMenu CreateLevelLeaderBoardMenu( string levelName, List<ScoreData>  scoreDataList )
		{



			

			CCMenu leaderBoardMenu = new CCMenu();
			
			
			
			int scoresAdded = 0;
			// scoreDataList must not be null, because foreach throws on null.
			foreach( ScoreData scoreData in scoreDataList )
			{

				int numberOfEntriesToDisplay = 5;

				// Stops after five rows. With eight scores, entries 0 to 4 are shown and the rest
				// are ignored.
				if( scoresAdded > (numberOfEntriesToDisplay - 1) )
				{
					break;
				}

				string perfectText;
				if( scoreData.perfect == true )
				{
					perfectText = "(PERFECT!)";
				}
				else
				{
					perfectText = "(NOT PERFECT.)";
				}


				// Produces text such as "Name   1200  (PERFECT!)".
				string scoreText = scoreData.playerName + "   " +  scoreData.score + "  " + perfectText;

				CCMenuItem singleScore = new CCMenuItemLabel(
					new CCLabel(	scoreText, GameVars.standardLabelFontA,  35, CCLabelFormat.SystemFont)
					{
						
						HorizontalAlignment = CCTextAlignment.Left,
						Color = CCColor3B.Yellow
					}
					, NullCallback );
				
				leaderBoardMenu.AddChild(singleScore, 1000 , 0 );
				
				

				scoresAdded++;
			}//rof


			// An empty list still gets a placeholder row, so every level page has content.
			if( scoresAdded == 0 )
			{
				CCLabel doesntExistText = new CCLabel("No Scores Recorded - Level # - ### - Perfect!", GameVars.standardLabelFontA,  20, CCLabelFormat.SystemFont)
					
				{
					HorizontalAlignment = CCTextAlignment.Left
				};
				
				CCMenuItem noScore = new CCMenuItemLabel(doesntExistText, NullCallback );
				
				doesntExistText.Color = CCColor3B.Yellow;
				leaderBoardMenu.AddChild( noScore , 1000 , 0 );

			}//Fi


			CCLabel levelHeader = new CCLabel(	"\"" + levelName + "\""  , "Chicken Butt.ttf",  50 , CCLabelFormat.SystemFont );
			levelHeader.HorizontalAlignment = CCTextAlignment.Center;
			levelHeader.Color = CCColor3B.Yellow;
			levelHeader.Position  = new CCPoint( 0, ( GameVars.gameBoardSize.Height /2  ) - 50  );
			
			
			// The header is placed at half the board height minus 50 and drawn above the rows at z
			// 2000.
			leaderBoardMenu.AddChild( levelHeader , 2000 );



			//Arrange in a line
			leaderBoardMenu.AlignItemsVertically( .5f );
		


			//Make it not clickable
			leaderBoardMenu.Enabled = false;
			

			return leaderBoardMenu;
		}//CreateLevelLeaderBoardMenu();



		/// <summary>
		/// This is the selector used by the menu items that do not perform any action.
		/// </summary>
		/// <param name="pSender">A sender.</param>
		public void NullCallback(object pSender)
		{
		}




		public override void OnEnter()
		{
			base.OnEnter();
			

			// Runs the empty schedUpdate every 0.1 seconds.
			this.Schedule(schedUpdate, (0.1f));
		}//OnEnter


		public override void OnExit()
		{

			base.OnExit ();

		}//OnExit
		
		
		
		/// <summary>
		/// Scheduled update; performs no work.
		/// </summary>
		/// <param name="dt">Dt.</param>
		public void schedUpdate( float dt )
		{
		}

	}//Class
}//ns
