/*
 * Holds the game's shared state in static fields: rating and play counters, level limits and
 * progress, player settings, per-level scores and achievement badges, and first-time hint flags.
 * Achievements sit in a list indexed by level minus one. SetAchievement grows that list on demand,
 * while GetAchievement reports false for any level not yet stored. LoadGameData overwrites the
 * fields from a saved snapshot, and ResetTrainingFlags re-arms every first-time hint.
 */
using System;
using System.Collections.Generic;
using Jeepers.Model;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Control
{
	public static class GameStateManager
	{
		public static bool isAppRated = false;
		/// <remarks>The number of total app plays.</remarks>
		public static int rateCheckCounter = 1;
		/// <remarks> Highest level player can play.</remarks>
		public static int highestLevelAllowed = 5;
		/// <remarks>Highest level player has played.</remarks>
		public static int highestLevelAchieved = 1;
		public static int cheatCodeIndex = -1;
		public static int RatingModulous = 2;
		public static bool trialModeFlag = false;
		public static bool trainingFlag = true;
		public static bool ratingFlag = false;
		public static string PlayerName = "Jeepers! Player";
		public static bool gamePurchased = false;
		public static bool isSoundOn = true;
		public static bool isMusicOn = true;
		public static List<GameLevelScore> gameScoresByLevel = new List<GameLevelScore>();
		public static List<Achievement> achievements = new List<Achievement>();
		public static bool firstIcePowerUp = true;
		public static bool firstGluePowerUp = true;
		public static bool firstBombPowerUp = true;
		public static bool firstMoneyUp = true;
		public static bool firstTowerUp = true;
		public static bool firstLifeUp = true;
		public static bool firstKey = true;
		public static bool firstChest = true;
		public static bool firstSpecialRoadBlock = true;
		public static bool firstAutoUpgrade = true;
		public static bool firstRunTower = true;
		public static bool firstRunRoadblock = true;
		public static bool firstRunCrater = true;
		public static bool firstRunJeeper = true;

		public static void SetAchievement(int level, int achievementType)
		{
			try
			{
				// Pads the list so index level-1 exists. For example, level 3 with an empty list
				// adds entries 0, 1 and 2, all false, and then sets a badge on entry 2.
				while ((level - 1) >= achievements.Count)
				{
					achievements.Add(new Achievement(false, false, false));
				}

				// An unmatched achievementType still leaves the padding in place and sets no
				// badge. A level of 0 or below makes the index negative, and the throw is caught
				// and logged below.
				switch (achievementType)
				{
					case (int)GameProperty.ACHIEVEMENT_BADGE_HIGH_SCORE:
						achievements[(level - 1)].highScore = true;
						break;

					case (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE:
						achievements[(level - 1)].perfect = true;
						break;

					case (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED:
						achievements[(level - 1)].allSecretsUnlocked = true;
						break;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("SetAchievement", ex.Message);
			}
		}

		public static bool GetAchievement(int level, int achievementType)
		{
			try
			{
				// A level past the stored list means no badge was ever set, so it reads as false.
				// A level of 0 or below passes this check, throws on index -1 and ends in the
				// catch, which also returns false.
				if ((level - 1) >= achievements.Count)
				{
					return false;
				}

				switch (achievementType)
				{
					case (int)GameProperty.ACHIEVEMENT_BADGE_HIGH_SCORE:
						return achievements[(level - 1)].highScore;
					case (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE:
						return achievements[(level - 1)].perfect;
					case (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED:
						return achievements[(level - 1)].allSecretsUnlocked;
					default:
						return false;
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("GetAchievement", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Stores the level after the one finished and never lowers the value. For example,
		/// finishing level 4 while highestLevelAchieved is 3 sets it to 5, and finishing level 2
		/// afterwards leaves it at 5.
		/// </summary>
		public static void SetHighestLevelAchieved(int level)
		{
			if (highestLevelAchieved < (level + 1)) highestLevelAchieved = level + 1;
		}

		/// <summary>
		/// Clears trainingFlag but sets every first-time hint flag back to true, so each hint can
		/// show again.
		/// </summary>
		public static void ResetTrainingFlags()
		{

			trainingFlag = false;
			firstRunTower = true;
			firstRunRoadblock = true;
			firstRunCrater = true;
			firstRunJeeper = true;
			firstIcePowerUp = true;
			firstGluePowerUp = true;
			firstBombPowerUp = true;
			firstMoneyUp = true;
			firstTowerUp = true;
			firstLifeUp = true;
			firstKey = true;
			firstChest = true;
			firstSpecialRoadBlock = true;
			firstAutoUpgrade = true;
		}

// Use this method to load the game state information from iOS or Android.
		public static void LoadGameData(GameStateManagerSerializable gameState)
		{
			// A null snapshot leaves all current values, including the field defaults, unchanged.
			if(gameState == null)
				return;
			
			isAppRated = gameState.isAppRated;
			// The snapshot's playCount feeds rateCheckCounter, which the field's remark calls the
			// total play count.
			rateCheckCounter = gameState.playCount;
			highestLevelAllowed = gameState.highestLevelAllowed;
			highestLevelAchieved = gameState.highestLevelAchieved;
			cheatCodeIndex = gameState.cheatCodeIndex;
			RatingModulous = gameState.RatingModulous;
			trialModeFlag = gameState.trialModeFlag;
			trainingFlag = gameState.trainingFlag;
			ratingFlag = gameState.ratingFlag;
			PlayerName = gameState.PlayerName;
			gamePurchased = gameState.gamePurchased;
			isSoundOn = gameState.isSoundOn;
			isMusicOn = gameState.isMusicOn;
			// Both lists come straight from the snapshot. A null list here would make
			// SetAchievement's Count check throw, and that error would be caught and logged.
			gameScoresByLevel = gameState.levelList;
			achievements = gameState.achievements;
			firstIcePowerUp = gameState.firstIcePowerUp;
			firstGluePowerUp = gameState.firstGluePowerUp;
			firstBombPowerUp = gameState.firstBombPowerUp;
			// firstMoneyUp is read from the snapshot field first1000Up.
			firstMoneyUp = gameState.first1000Up;
			firstTowerUp = gameState.firstTowerUp;
			firstLifeUp = gameState.firstLifeUp;
			firstKey = gameState.firstKey;
			firstChest = gameState.firstChest;
			firstSpecialRoadBlock = gameState.firstSpecialRoadBlock;
			firstAutoUpgrade = gameState.firstAutoUpgrade;
			firstRunTower = gameState.firstRunTower;
			firstRunRoadblock = gameState.firstRunRoadblock;
			firstRunCrater = gameState.firstRunCrater;
			firstRunJeeper = gameState.firstRunJeeper;
		}

	}
}
