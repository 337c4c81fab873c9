/*
 * Win screen: starts home music, then adds background, title, flags, seasonal decoration, home
 * icon and the positioned menu, followed by Retry, Levels and Next buttons.
 */
using CocosSharp;
using Jeepers.Model;
namespace Jeepers.Classes
{
	internal class WinMenuLayer : StandardMenuLayer
	{
		public WinMenuLayer()
			: base(restartMusic: true)
		{
			soundBoard.PlayMusic(GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
			AddBackground(fade: false);
			ShowMenuTitle("You Win!", 60);
			ShowTowerFlags();
			DecorateForChristmas();
			ShowHomeMenuIcon();
			AddAndPositionMenu(new CCPoint(0f, 0f));
			ShowRetryLevelsNextButtons();
		}
	}
}
