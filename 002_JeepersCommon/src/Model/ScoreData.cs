/*
 * A record of one score entry for a level, with the player's name and a perfect flag.
 */
namespace Jeepers.Model
{
	public class ScoreData
	{
		public bool perfect;
		public double score;
		public double highScore;
		public string playerName;
		public int level;

		public ScoreData(int level, bool perfect, double score, double highScore, string playerName)
		{
			this.level = level;
			this.perfect = perfect;
			this.score = score;
			this.highScore = highScore;
			this.playerName = playerName;
		}

		/// <summary>
		/// Defaults are level 1, not perfect, and zero for both score and best score.
		/// </summary>
		public ScoreData()
		{
			this.level = 1;
			this.perfect = false;
			this.score = 0;
			this.highScore = 0;
			this.playerName = "King Jeep!";
		}
	}
}
