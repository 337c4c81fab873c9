namespace Jeepers.Model
{
	/// <summary>
	/// The three badges of one level (saved with the game state).
	/// </summary>
	public class Achievement
	{
		public bool highScore;
		public bool perfect;
		public bool allSecretsUnlocked;

		public Achievement(bool highScore, bool perfect, bool allSecretsUnlocked)
		{
			this.highScore = highScore;
			this.perfect = perfect;
			this.allSecretsUnlocked = allSecretsUnlocked;
		}
	}
}
