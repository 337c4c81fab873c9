/*
 * Presents five digit spinners that the player taps to cycle from 0 to 9, then on OK joins their
 * digits into a five-character code and applies the matching cheat. Each spinner adds one label to
 * spinnerValues and stores that label's index in its menu item's UserData, and ActionSpinner uses
 * that index to find the label to update. Pressing OK reads the labels in order, resets them to 0
 * and passes the joined string to HandleCheat. HandleCheat sets GameVars cheat fields, plays a
 * success or failure sound, lowers the music for five seconds and, on success, pushes a message
 * layer.
 */
using System;
using System.Collections.Generic;
using Jeepers.Control;
using Jeepers.Model;
using CocosSharp;

namespace Jeepers.Classes
{
	class CheatCodeMenuLayer : StandardMenuLayer
	{
        /// <summary>
        /// One label per spinner, in the order AddSpinner was called; a label's list index equals
        /// its arrow item's UserData and its digit position in the compiled code.
        /// </summary>
        private List<CCLabel> spinnerValues;
        /// <summary>
        /// Holds both the arrow items and their digit labels, placed at the layer origin so child
        /// positions are in layer coordinates.
        /// </summary>
        private CCMenu cheatMenu;

		public CheatCodeMenuLayer () : base(GameVars.emptyMenuGrahic, false)
		{
            // Replaces the inherited soundBoard before the setup calls below, so sounds played by
            // this layer go through this controller.
            soundBoard = new SoundControllerAdvanced();

            spinnerValues = new List<CCLabel>();
            cheatMenu = new CCMenu();
            AddChild(cheatMenu, 100);
            cheatMenu.Position = new CCPoint(0, 0);

            int titleFontSize = 60;
            ShowMenuTitle("Enter Cheat Code!", titleFontSize);
            AddBackground(true);
            DecorateForChristmas();
            ShowHomeMenuIcon();
            // ShowOKButton resolves to the override in this class, so the OK button runs
            // customOKAction.
            ShowOKButton();
            // Must come after cheatMenu and spinnerValues are created, since AddSpinner adds to
            // both.
            BuildCheatCodeInterface();
		}
        
        private void BuildCheatCodeInterface()
        {
            //Setup cheat code UI
            string spriteFile = GameVars.buttonMainLeftNavigationArrow;
            int spinnerCount = 5;
            CCSprite arrowSprite = new CCSprite(spriteFile);
            CCSize itemSize = arrowSprite.ContentSize;
            // The row spans from the first spinner centre to the last, which is four arrow widths
            // for five spinners; an 80-wide arrow gives 320, so the row starts 160 left of board
            // centre.
            int width = (spinnerCount - 1) * (int)itemSize.Width;
            CCPoint center = GameVars.gameBoardCenter;

            CCPoint start = new CCPoint(center.X - width / 2, center.Y - itemSize.Height / 5);

            // Spacing uses the unscaled arrow width while the arrows are drawn at half scale,
            // which leaves a gap between neighbours.
            List<CCPoint> buttonPoints = getHorizontalButtonLayoutPoints(start, itemSize.Width, spinnerCount);

            // Call order fixes the label indices 0 to 4, and that order becomes the digit order in
            // compileCheatCode.
            AddSpinner(spriteFile, true, 0.5f, buttonPoints[0],  ActionSpinner);
            AddSpinner(spriteFile, true, 0.5f, buttonPoints[1],  ActionSpinner);
            AddSpinner(spriteFile, true, 0.5f, buttonPoints[2],  ActionSpinner);
            AddSpinner(spriteFile, true, 0.5f, buttonPoints[3],  ActionSpinner);
            AddSpinner(spriteFile, true, 0.5f, buttonPoints[4],  ActionSpinner);

        }

        /// <summary>
        /// Shared handler for every spinner. UserData was stored as a boxed int in AddSpinner, so
        /// the cast unboxes it, and Convert.ToInt32 parses the label text that this class only ever
        /// sets to digit strings.
        /// </summary>
        public void ActionSpinner(object caller)
        {
            int spinnerIndex = (int)((CCMenuItem)caller).UserData;
            spinnerValues[spinnerIndex].Text = incrementSpinner(Convert.ToInt32(spinnerValues[spinnerIndex].Text)).ToString();
        }

        /// <summary>
        /// Plays the spinner sound on every press, then wraps: 8 gives 9, 9 gives 0, and any value
        /// above 9 also resets to 0.
        /// </summary>
        private int incrementSpinner(int currentValue)
        {
            soundBoard.PlaySoundEffect(GameVars.cheatSpinnerSound);

            if (currentValue >= 9)
            {
                currentValue = 0;
            }
            else
            {
                currentValue++;
            }

            return currentValue;

        }

        /// <summary>
        /// Returns pointCount points on the start Y, each one spacing further right; start X 100,
        /// spacing 40 and count 3 give X values 100, 140 and 180. A count of zero or less returns
        /// an empty list.
        /// </summary>
        private List<CCPoint> getHorizontalButtonLayoutPoints(CCPoint startPoint, float spacing, int pointCount)
        {
            List<CCPoint> points = new List<CCPoint>();
            for (int i = 0; i < pointCount; i++)
            {
                points.Add(new CCPoint(startPoint.X + (spacing * i), startPoint.Y));
            }
            return points;
        }


        /// <summary>
        /// Creates one arrow item and one digit label at the same X, with the label half the
        /// unscaled sprite height above the arrow. The up flag picks a rotation of 90 or -90
        /// degrees. The item's UserData is set to the index of the label just added.
        /// </summary>
        private void AddSpinner(string spriteFile, bool up, float scale, CCPoint position, Action<object> action) 
        {
            CCSprite sprite = new CCSprite(spriteFile);
            // The same sprite serves as the normal, selected and disabled image.
            CCMenuItem menuItem = new CCMenuItemImage(sprite, sprite, sprite, action);
            cheatMenu.AddChild(menuItem, 500, 0);

            menuItem.Scale = scale;
            menuItem.Position = position;

			if (up)
			{
                menuItem.Rotation = 90;
			}
            else   
            {                         
                menuItem.Rotation =-90;
            }

            // Labels start at "0" so the first parse in ActionSpinner succeeds.
            spinnerValues.Add(new CCLabel("0", GameVars.standardLabelFontA, 50, CCLabelFormat.SystemFont));

            cheatMenu.AddChild(spinnerValues[spinnerValues.Count-1],500);
            spinnerValues[spinnerValues.Count-1].Position = new CCPoint(position.X, position.Y + sprite.ContentSize.Height/2);

            menuItem.UserData = (spinnerValues.Count-1);
        }

        /// <summary>
        /// Places the OK button 130 below board centre; pressing it compiles and applies the
        /// entered code.
        /// </summary>
        public override void ShowOKButton ()
		{
		    //Add the ok button in
			CCMenuItem okItem = new CCMenuItemImage (OKButton(), OKButton(), OKButton(), customOKAction);
			okItem.Tag = (int)MenuButtonIDs.OK;

			CCMenu okMenu = new CCMenu ();
			okMenu.AddChild (okItem, 1050, 0);

		    AddChild (okMenu, topLayer);
            //Location
            okMenu.Position = 
                new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 130);
		}

        private void customOKAction(object caller)
        {
            soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
            // Home music is restarted before HandleCheat, which then ducks its volume for the
            // result sound.
            soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
            HandleCheat(compileCheatCode());
        }

        /// <summary>
        /// Concatenates the label texts in list order, so labels 1, 0, 0, 2, 5 give "10025", and
        /// resets each label to "0" after reading it so the next entry starts fresh.
        /// </summary>
        private string compileCheatCode()
        {
            string compiledCheatCode = "";
            for (int i = 0; i < spinnerValues.Count; i++)
            {
                compiledCheatCode += spinnerValues[i].Text ;
                spinnerValues[i].Text = "0";
            }
            return compiledCheatCode;
        }

        /// <summary>
        /// Linear scan of GameVars.cheatCodes for an exact, case-sensitive match on cheatCode;
        /// returns the first match, or null when none matches.
        /// </summary>
        public CheatCode findCheatCode(string cheatCode)
        {
            foreach (CheatCode cc in GameVars.cheatCodes)
            {
                if (cc.cheatCode == cheatCode)
                {
                    return cc;
                }
            }
            return null;
        }

        /// <summary>
        /// Each recognised code sets its GameVars fields and copies its title and message from the
        /// matching cheatCodes entry, while an unrecognised code only restarts home music when
        /// music is on. Success is decided separately by findCheatCode, so a listed code with no
        /// case here still gets the success sound and an empty message, and a case with no list
        /// entry gets the failure sound.
        /// </summary>
        public void HandleCheat(string cheatCode)
		{
			try 
			{
                soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
				// Stored globally even when the code matches nothing.
				GameVars.cheatCode = cheatCode;

                string congratulationalMessageTitle = "";
                string congratulationsMessage = "";

				switch(GameVars.cheatCode)
				{
				case "83412":
					GameVars.cheating = true;
					GameVars.cheatMoney = 5000;

                    CheatCode currentCheatCode = findCheatCode(cheatCode);
                    if (currentCheatCode != null)
                    {
                        congratulationalMessageTitle = currentCheatCode.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode.congratulationsMessage;
                    }
					break;
				case "42335":
					GameVars.cheating = true;
					GameVars.cheatJeeperHealth = 0.125f;

                    CheatCode currentCheatCode42335 = findCheatCode(cheatCode);
                    if (currentCheatCode42335 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode42335.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode42335.congratulationsMessage;
                    }
					break;
				case "10877":
					GameVars.cheating = true;
					GameVars.cheatTowerUP = true;

                    CheatCode currentCheatCode10877 = findCheatCode(cheatCode);
                    if (currentCheatCode10877 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode10877.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode10877.congratulationsMessage;
                    }
					break;
				case "54223":
					GameVars.cheating = true;
					GameVars.cheatRoadblockStrength = .25f;

                    CheatCode currentCheatCode54223 = findCheatCode(cheatCode);
                    if (currentCheatCode54223 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode54223.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode54223.congratulationsMessage;
                    }
					break;
				case "34971":
					GameVars.cheating = true;
					GameVars.cheatFastJeepers = 4;

                    CheatCode currentCheatCode34971 = findCheatCode(cheatCode);
                    if (currentCheatCode34971 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode34971.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode34971.congratulationsMessage;
                    }
					break;
				case "10094":
					GameVars.cheating = true;
					GameVars.cheatSingleJeeper = true;

                    CheatCode currentCheatCode10094 = findCheatCode(cheatCode);
                    if (currentCheatCode10094 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode10094.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode10094.congratulationsMessage;
                    }
					break;
				// Applies the effects of all six cases above together, with money at 50000 instead
				// of 5000.
				case "97623":
					GameVars.cheating = true;
					GameVars.cheatSingleJeeper = true;
					GameVars.cheatFastJeepers = 4;
					GameVars.cheatRoadblockStrength = .25f;
					GameVars.cheatTowerUP = true;
					GameVars.cheatJeeperHealth = 0.125f;
					GameVars.cheatMoney = 50000;

                    CheatCode currentCheatCode97623 = findCheatCode(cheatCode);
                    if (currentCheatCode97623 != null)
                    {
                        congratulationalMessageTitle = currentCheatCode97623.congratulationsMessageTitle;
                        congratulationsMessage = currentCheatCode97623.congratulationsMessage;
                    }
					break;
                default:
                    if (GameStateManager.isMusicOn)
                    {
                        soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true); 
                    }
                    break;
				}

                // Both branches duck the music to 0.25 and stop the sound effects so that the
                // result sound is heard; resumeMusic runs once after 5 seconds (repeat 0, no
                // delay) to restore the volume.
                if (findCheatCode(cheatCode) != null)
                {
                    soundBoard.SetMusicVolume(0.25f);
                    soundBoard.StopAllSoundEffects();
                    soundBoard.PlaySoundEffect(GameVars.bigAchievementSound);
                    Schedule(resumeMusic, 5, 0, 0f);
                    GameController.PushSceneUsingLayer (new InGameMessageLayer(congratulationalMessageTitle,congratulationsMessage));
                }
                else //Bad Code
                {
                    soundBoard.SetMusicVolume(0.25f);
                    soundBoard.StopAllSoundEffects();
                    soundBoard.PlaySoundEffect(GameVars.jeeperTauntEndGameBossSound);
                    Schedule(resumeMusic, 5, 0, 0f);
                }
			}
			catch (InvalidOperationException e) 
			{
				// Only InvalidOperationException is caught and logged; other exception types
				// propagate to the caller.
				GameVars.LogError ("HandleCheat", e.Message);
			}
		}
        /// <summary>
        /// Scheduled callback; dt is ignored, and the in-game music volume is restored.
        /// </summary>
        private void resumeMusic(float dt)
        {
            soundBoard.SetMusicVolume(GameVars.inGameMusicVolume);
        }


    }
}
