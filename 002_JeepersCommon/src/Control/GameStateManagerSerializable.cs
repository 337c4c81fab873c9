/*
 * Gathers GameStateManager's static settings, counters, purchase and mode flags, level scores,
 * achievements and first-time flags into public instance fields. Each value is read once, when the
 * object is constructed.
 */
using System.Collections.Generic;
using Jeepers.Model;
namespace Jeepers.Control
{
	public class GameStateManagerSerializable
	{
		/// <summary>
		/// Every field below is filled by the constructor from the manager field of matching or
		/// near-matching name.
		/// </summary>
		public bool isAppRated;

		public int playCount;

		public int highestLevelAllowed;

		public int highestLevelAchieved;

		public int cheatCodeIndex;

		public int RatingModulous;

		public bool trialModeFlag;

		public bool trainingFlag;

		public bool ratingFlag;

		public string PlayerName;

		public bool gamePurchased;

		public bool isSoundOn;

		public bool isMusicOn;

		public List<GameLevelScore> levelList;

		public List<ScoreData> scoreData;

		public List<Achievement> achievements;

		public bool firstIcePowerUp;

		public bool firstGluePowerUp;

		public bool firstBombPowerUp;

		public bool first1000Up;

		public bool firstTowerUp;

		public bool firstLifeUp;

		public bool firstKey;

		public bool firstChest;

		public bool firstSpecialRoadBlock;

		public bool firstAutoUpgrade;

		public bool firstRunTower;

		public bool firstRunRoadblock;

		public bool firstRunCrater;

		public bool firstRunJeeper;

		/// <summary>
		/// Later changes in GameStateManager do not reach the value fields. The two list fields
		/// hold the manager's own list objects, so changes to their contents do show.
		/// </summary>
		public GameStateManagerSerializable()
		{
			isAppRated = GameStateManager.isAppRated;
			// Two fields take differently named sources: playCount comes from rateCheckCounter and
			// first1000Up from firstMoneyUp.
			playCount = GameStateManager.rateCheckCounter;
			highestLevelAllowed = GameStateManager.highestLevelAllowed;
			highestLevelAchieved = GameStateManager.highestLevelAchieved;
			cheatCodeIndex = GameStateManager.cheatCodeIndex;
			RatingModulous = GameStateManager.RatingModulous;
			trialModeFlag = GameStateManager.trialModeFlag;
			trainingFlag = GameStateManager.trainingFlag;
			ratingFlag = GameStateManager.ratingFlag;
			PlayerName = GameStateManager.PlayerName;
			gamePurchased = GameStateManager.gamePurchased;
			isSoundOn = GameStateManager.isSoundOn;
			isMusicOn = GameStateManager.isMusicOn;
			// The same List instance the manager holds, not a copy.
			levelList = GameStateManager.gameScoresByLevel;
			achievements = GameStateManager.achievements;
			firstIcePowerUp = GameStateManager.firstIcePowerUp;
			firstGluePowerUp = GameStateManager.firstGluePowerUp;
			firstBombPowerUp = GameStateManager.firstBombPowerUp;
			first1000Up = GameStateManager.firstMoneyUp;
			firstTowerUp = GameStateManager.firstTowerUp;
			firstLifeUp = GameStateManager.firstLifeUp;
			firstKey = GameStateManager.firstKey;
			firstChest = GameStateManager.firstChest;
			firstSpecialRoadBlock = GameStateManager.firstSpecialRoadBlock;
			firstAutoUpgrade = GameStateManager.firstAutoUpgrade;
			firstRunTower = GameStateManager.firstRunTower;
			firstRunRoadblock = GameStateManager.firstRunRoadblock;
			firstRunCrater = GameStateManager.firstRunCrater;
			firstRunJeeper = GameStateManager.firstRunJeeper;
		}
	}
}
