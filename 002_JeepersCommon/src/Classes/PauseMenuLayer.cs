/*
 * Builds the pause screen on StandardMenuLayer: starts looping pause music at sub-menu volume,
 * then adds background, buttons, tower decorations, menu, Christmas decoration, title and home
 * icon.
 */
namespace Jeepers.Classes
{
	using CocosSharp;


	using Jeepers.Control;
	using Jeepers.Model;

	class PauseMenuLayer : StandardMenuLayer
	{
		public PauseMenuLayer()
			:
			base(true)
		{
			this.soundBoard.PlayMusic(GameVars.pauseMenuSong, GameVars.subMenuGameMusicVolume, true);

			this.AddBackground(true);
			this.ShowResumeRetryLevelButtons();
			this.ShowTowerFlags();
			this.ShowTowerWindowDistress();
			this.AddAndPositionMenu(new CCPoint(0, 0));

			this.DecorateForChristmas();

			this.ShowMenuTitle("Game Paused!", 60);
			this.ShowHomeMenuIcon();
		}
	}
}
