/*
 * Lists, as text menu items, each cheat in GameVars.cheatCodes whose m_bIssued flag is false, or
 * shows a fallback message when none are listed. Selecting an item calls HandleCheat, which reads
 * a string from the item's UserData and sets the matching GameVars cheat fields with hard-coded
 * congratulation texts. HandleCheat then checks the shared cheating flag to decide whether to duck
 * the music, play the achievement sound and push a message layer. The OK button restores the home
 * music and switches to the main menu.
 */
using System;
using Jeepers.Control;
using Jeepers.Model;
using CocosSharp;

namespace Jeepers.Classes
{
	class CheatMenuLayer : StandardMenuLayer
	{
		public CheatMenuLayer () : base(true)
		{
			int titleFontSize = 40;
            // Sub-menu music starts before any of the layout is built.
            soundBoard.PlayMusic(GameVars.subMenuMusic, GameVars.subMenuGameMusicVolume, true);

			AddBackground (false);
            CCPoint menuTitleLocation = ShowMenuTitle("Jeepers! Cheats", titleFontSize);
            ShowTowerFlags();
            DecorateForChristmas();
            ShowHomeMenuIcon();

			if (!AddCheatCodes ()) 
			{
                AddMessage("No Secret Cheat Codes unlocked.  I know we put them somewhere...", menuTitleLocation, titleFontSize);
			}

            float menuTitleToMenuOffset = 20;
            // Half the title font size plus half the menu height plus 20; with a 200-high menu
            // that is 20 + 100 + 20 = 140.
            float menuTitleYCoordinate = titleFontSize / 2 + menu.ContentSize.Height / 2 + menuTitleToMenuOffset;
            AddAndPositionMenu(new CCPoint(0, menuTitleYCoordinate));
		}
        /// <summary>
        /// Places OK 130 below board centre; its action plays the menu sound, restarts home music
        /// and switches to a new MainMenuLayer.
        /// </summary>
        public override void ShowOKButton()
        {
            //Add the ok button in
            CCMenuItem OK;
            OK = new CCMenuItemImage(OKButton(), OKButton(), OKButton(), customOKAction);
            OK.Tag = (int)MenuButtonIDs.OK;

            CCMenu okMenu = new CCMenu();
            okMenu.AddChild(OK, 1050, 0);

            AddChild(okMenu, topLayer);
            //Location
            okMenu.Position =
                new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 130);
        }

        private void customOKAction(object caller)
        {
            soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
            soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
            GameController.GoToSceneUsingLayer(new MainMenuLayer());
        }

        /// <summary>
        /// Adds one item per cheat that is not yet issued, passing the cheat's code string and its
        /// list index. Returns true when at least one item was added, and false for an empty list
        /// or when every cheat is issued.
        /// </summary>
        private bool AddCheatCodes()
        {
            bool hasSecretUnlocks = false;
            for (int i = 0; i < GameVars.cheatCodes.Count; i++)
            {
                if (!GameVars.cheatCodes[i].m_bIssued)
                {
                    string cheatCodeName = GameVars.cheatCodes[i].cheatCodeName;
                    string cheatCode = GameVars.cheatCodes[i].cheatCode;
                    AddTextMenuItem(cheatCodeName, 35, this.HandleCheat, cheatCode, i);
                    hasSecretUnlocks = true;
                }
            }
            return hasSecretUnlocks;
        }

        /// <summary>
        /// Handler for every listed item. The cast requires UserData to hold a string; any other
        /// type throws InvalidCastException, which the catch below does not handle.
        /// </summary>
        public void HandleCheat (object caller)
		{
			try 
			{
                soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
				GameVars.cheatCode = (string)((CCNode)caller).UserData;

				string congratulationalMessageTitle = "";
				string congratulationsMessage = "";

				switch(GameVars.cheatCode)
				{
				case "Gimmee More Money!":
					GameVars.cheating = true;
					GameVars.cheatMoney = 5000;

					congratulationalMessageTitle = "More Money Cheat!";
    				congratulationsMessage = "Sweet!  More money means more towers and more options!!!";
					break;
				case "Weak Jeepers!":
					GameVars.cheating = true;
					GameVars.cheatJeeperHealth = 0.125f;

                    congratulationalMessageTitle = "Weak Jeepers! Cheat!";
                    congratulationsMessage = "Sweet!  Now the Jeepers! will be easier to destroy!!!";
					break;
				case "Tower-Up":
					GameVars.cheating = true;
					GameVars.cheatTowerUP = true;

                    congratulationalMessageTitle = "Tower-Up Cheat!";
                    congratulationsMessage = "Sweet!  Now the towers will be set to the max!!!";
					break;
				case "Weak Roadblocks":
					GameVars.cheating = true;
					GameVars.cheatRoadblockStrength = .25f;

                    congratulationalMessageTitle = "Weak Roadblocks Cheat!";
                    congratulationsMessage = "Sweet!  Now the roadblock will be easier to destroy!!!";
					break;
				case "Speedy Jeepers!":
					GameVars.cheating = true;
					GameVars.cheatFastJeepers = 4;

                    congratulationalMessageTitle = "Speedy Jeeps Cheat!";
                    congratulationsMessage = "Sweet!  Now the Jeepers! will move super fast!!!  Hint: Perhaps you could use the Weak Jeepers! cheat now.";
					break;
				case "Lonely Jeepers!":
					GameVars.cheating = true;
					GameVars.cheatSingleJeeper = true;

                    congratulationalMessageTitle = "Lonely Jeeps Cheat!";
                    congratulationsMessage = "Sweet!  Now each wave will have only one Jeeper!";
					break;
				// Applies the effects of all six cases above together, with money at 50000.
				case "Game Winner!":
					GameVars.cheating = true;
					GameVars.cheatSingleJeeper = true;
					GameVars.cheatFastJeepers = 4;
					GameVars.cheatRoadblockStrength = .25f;
					GameVars.cheatTowerUP = true;
					GameVars.cheatJeeperHealth = 0.125f;
					GameVars.cheatMoney = 50000;

                    congratulationalMessageTitle = "Game Winner Cheat!";
                    congratulationsMessage = "Great!  Now those Jeepers! don't stand a chance!!!";
					break;
                default:
                    if (GameStateManager.isMusicOn)
                    {
                        soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true); 
                    }
                    break;
				}

                // Whether the message shows depends on the shared GameVars.cheating flag, not on
                // whether this call matched a case; every matched case sets it.
                if (GameVars.cheating)
                {
                        soundBoard.SetMusicVolume(0.25f);
                        soundBoard.StopAllSoundEffects();
                        soundBoard.PlaySoundEffect(GameVars.bigAchievementSound);
                    Schedule(resumeMusic, 5, 0, 0f);
                    GameController.PushSceneUsingLayer(new InGameMessageLayer(congratulationalMessageTitle, congratulationsMessage));
                }
			}
			catch (InvalidOperationException e) 
			{
				GameVars.LogError ("HandleCheat", e.Message);
			}
		}
        /// <summary>
        /// Scheduled once by HandleCheat, five seconds after the ducking; it restores the in-game
        /// music volume.
        /// </summary>
        private void resumeMusic(float dt)
        {
            soundBoard.SetMusicVolume(GameVars.inGameMusicVolume);
        }
	}
}
