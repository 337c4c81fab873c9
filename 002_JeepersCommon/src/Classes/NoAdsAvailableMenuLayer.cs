/*
 * Shows a fixed no-internet message screen. Its OK button, overridden here, plays the menu sound,
 * restarts the home music and switches to a new MainMenuLayer.
 */
using System;
using Jeepers.Control;
using Jeepers.Model;
using CocosSharp;

namespace Jeepers.Classes
{
	class NoAdsAvailableMenuLayer : StandardMenuLayer
	{
	    
		public NoAdsAvailableMenuLayer ():base(true)
		{
            int titleFontSize = 40;
            AddBackground(false);
            ShowMenuTitle("No Internet Access?", titleFontSize);
            ShowTowerFlags();
            DecorateForChristmas();
            ShowHomeMenuIcon();
            string message = "You need internet access to get at these Jeepers!  As a potential fix, please check your network and/or airplane mode settings.  Also, you might want to check for Jeepers! hiding in your device.  Did you know that some Jeepers! are born on the internet?";
            AddCenteredMessage(message, 20, 350, 250);
            // ShowOKButton resolves to the override below, so the button gets CustomOKAction.
            ShowOKButton();
		}

		public override void ShowOKButton ()
		{
		    //Add the ok button in
			CCMenuItem OK;
			OK = new CCMenuItemImage (OKButton(), OKButton(), OKButton(), CustomOKAction);
			OK.Tag = (int)MenuButtonIDs.OK;

			CCMenu okMenu = new CCMenu ();
			okMenu.AddChild (OK, 1050, 0);

		    AddChild (okMenu, topLayer);
            //Location
            okMenu.Position = 
                new CCPoint(GameVars.gameBoardCenter.X, GameVars.gameBoardCenter.Y - 130);
		}

        private void CustomOKAction(object caller)
        {
            soundBoard.PlaySoundEffect(GameVars.standardMenuSound);
            soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
            GameController.GoToSceneUsingLayer(new MainMenuLayer());

        }


	}
}
