/*
 * Offers rewarded-video ads as three animated buttons for bombs, ice and health. Each button's
 * handler plays a matching sound, stops the music, sets one GameVars reward flag and calls
 * GameVars.ShowRewardedVideoAds. Granting the reward is left to whatever reads that flag. The
 * constructor also adds a resume button and moves the inherited menu up by 25.
 */
using CocosSharp;
using Jeepers.Control;
using Jeepers.Model;

namespace Jeepers.Classes
{
	class RewardedVideoLayer : StandardMenuLayer
	{
        CCMenu rewardedMenu;
        public RewardedVideoLayer():base(GameVars.emptyMenuGrahic, true)
		{

		    int titleFontSize = 45;

            AddBackground(false);
            AddAndPositionMenu(new CCPoint(0, 0));
            DecorateForChristmas();
		    ShowMenuTitle ("Watch Ads for Rewards!", titleFontSize);
		    ShowHomeMenuIcon ();

            ShowRewardedVideoMenu();
			ShowResumeButton ();
			// Runs after every item and the resume button are added, and moves the inherited menu
			// up by 25.
			menu.Position = new CCPoint (menu.Position.X, menu.Position.Y + 25);
		}


        /// <summary>
        /// Items are added through the inherited AddMenuItem and later reached by their
        /// MenuButtonIDs tags none1 to none3 for AnimateMenuItem.
        /// </summary>
        private void ShowRewardedVideoMenu()
        {
            CCSize gameBoardSize = GameVars.gameBoardSize; 
            rewardedMenu = new CCMenu();
            AddMenuItem(GameVars.buttonRewardedVideoBombs, GameVars.buttonRewardedVideoBombs, this.GetBombsMenuAction, (int)MenuButtonIDs.none1);
            AddMenuItem(GameVars.buttonRewardedVideoIceUps, GameVars.buttonRewardedVideoIceUps, this.GetIceMenuAction, (int)MenuButtonIDs.none2);
            AddMenuItem(GameVars.buttonRewardedVideoLifeUps, GameVars.buttonRewardedVideoLifeUps, this.GetHealthMenuAction, (int)MenuButtonIDs.none3);
            rewardedMenu.AlignItemsVertically(5);

            // Horizontally centred and placed at board height divided by 1.82, about 55% up; a
            // 768-high board gives about 422.
            CCPoint rewardedVideoPosition = new CCPoint(gameBoardSize.Width / 2, gameBoardSize.Height / 1.82f);

            AddChild(rewardedMenu, 100);

            rewardedMenu.Position = rewardedVideoPosition;

            AnimateMenuItem((int)MenuButtonIDs.none1);
            AnimateMenuItem((int)MenuButtonIDs.none2);
            AnimateMenuItem((int)MenuButtonIDs.none3);

        }

        public void GetBombsMenuAction (object pSender)
		{
            soundBoard.PlaySoundEffect(GameVars.destroyAllCreaturesExplosionSound);
            soundBoard.StopMusic();
			// The reward flag is set before the ad is requested.
			GameVars.rewardBombs = true;
			GameVars.ShowRewardedVideoAds ();
		}

        public void GetIceMenuAction (object pSender)
		{
            soundBoard.PlaySoundEffect(GameVars.freezePowerUpPrimarySound);
            soundBoard.StopMusic();
			GameVars.rewardIce = true;
			GameVars.ShowRewardedVideoAds ();
		}

		public void GetHealthMenuAction (object pSender)
		{
            soundBoard.PlaySoundEffect(GameVars.healthUpSound);
            soundBoard.StopMusic();
            GameVars.rewardHealth = true;
            GameVars.ShowRewardedVideoAds();
		}

        public void GetMoneyMenuAction(object pSender)
        {
            // Same sequence as the other handlers, using the money sound and the money reward
            // flag.
            soundBoard.PlaySoundEffect(GameVars.moneyUpSound);
            soundBoard.StopMusic();
            GameVars.rewardMoney = true;
            GameVars.ShowRewardedVideoAds();
        } 
	}
}
