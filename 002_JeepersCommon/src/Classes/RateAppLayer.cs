/*
 * Asks the player to rate the game with Yes and Nope buttons. Yes marks the app as rated in
 * GameStateManager, saves the game state, opens the store review page through
 * StoreReviewCrossPlatform and then runs the base Yes behaviour, while Nope only defers to the
 * base.
 */
using CocosSharp;
using Jeepers.StoreReview;
using Plugin.StoreReview;
using Jeepers.Model;
using Jeepers.Control;

namespace Jeepers.Classes
{
	class RateAppLayer : StandardMenuLayer
	{
		public RateAppLayer () : base(false)
		{
			int titleFontSize = 40;
			string menuTitle = "Please Rate Jeepers!";

            AddBackground(false);
		    ShowMenuTitle (menuTitle, titleFontSize);
            ShowTowerFlags();
            DecorateForChristmas();
            ShowYesNopeButtons();
            AddAndPositionMenu(new CCPoint(0,25));
		}

        public override void ActionYes(object caller)
        {
            //rate app
            GameStateManager.isAppRated = true;
            // Saving happens before the store page opens, so the rated flag is already written
            // when the app is left.
            GameVars.mainActivity.SaveGameState();
            StoreReviewCrossPlatform _storeReview = new StoreReviewCrossPlatform();
            _storeReview.OpenStoreReviewPage("com.example.jeepers");


            base.ActionYes(caller);
        }

        public override void ActionNope(object caller)
        {
            base.ActionNope(caller);
        }


	}
}
