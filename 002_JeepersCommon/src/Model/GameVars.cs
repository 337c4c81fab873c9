/*
 * Holds the game's process-wide static state and the asset names every layer loads its graphics,
 * sounds, music and fonts by. Most fields are plain public values that any code can read or
 * overwrite, so one change is seen by every later reader. GameController.Initialize stores the
 * activity in mainActivity. From then on, the ad, purchase, connectivity and logging helpers
 * forward to it; each helper checks for null first and catches exceptions, so a missing or failing
 * activity gives a default result instead of an error. CheckAppRating reads and advances the
 * rating counters in GameStateManager and can push a RateAppLayer scene through GameController.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;

namespace Jeepers.Model
{
	/// <summary>
	/// Game wide values: board size, volumes, cheat and ad state, the asset names of the pack,
	/// and the calls the shared code makes to the activity (ads, purchase, connectivity, logging).
	/// </summary>
	public static class GameVars
	{
		// Board (the design resolution every layer is laid out in)
		public static CCSize gameBoardSize = new CCSize(800f, 480f);
		/// <summary>
		/// Computed once, when the class is first initialized, from the size on the line above: 800
		/// × 480 gives (400, 240). Static initializers run in textual order, so moving this line
		/// above gameBoardSize would compute it from an unset size. Assigning a new gameBoardSize
		/// later does not move the center; both must be updated together.
		/// </summary>
		public static CCPoint gameBoardCenter = new CCPoint(gameBoardSize.Width / 2f, gameBoardSize.Height / 2f);

		// Game pack
		public static string gamePack = "JeepersWorlds";
		public static string gamePackPath = "";

		// Activity (set by GameController.Initialize)
		public static CustomActivity mainActivity;

		// Ads and rewards
		public static bool adsOn = true;
		public static bool adsFailed = false;
		/// <summary>
		/// This class only ever clears showingAds: CancelAds sets it to false, and CallAds runs
		/// CancelAds whenever it skips or fails an ad call.
		/// </summary>
		public static bool showingAds = false;
		/// <summary>
		/// The reward flags are plain public switches with no logic attached in this class;
		/// whatever sets one must also clear it.
		/// </summary>
		public static bool RewardUser = false;
		public static bool rewardBombs = false;
		public static bool rewardIce = false;
		public static bool rewardHealth = false;
		public static bool rewardMoney = false;

		// Play state
		public static int currentLevel = 1;
		public static int moneyDefault = 1500;
		public static float speedMultiplier = 1f;
		/// <summary>
		/// Both hardness values are exact binary fractions (3/64 and 1.5), so sums such as 1.5 + 8
		/// × 0.046875 = 1.875 carry no float rounding error.
		/// </summary>
		public static float levelHardnessIncrementor = 0.046875f;
		public static float levelHardnessStart = 1.5f;
		public static bool snowing = false;
		public static bool firing = false;
		public static bool soundLock = false;

		// Volumes
		public static float inGameMusicVolume = 0.5f;
		public static float subMenuGameMusicVolume = 0.5f;

		// Cheats (reset by LevelEngine after every generated level)
		public static bool cheating = false;
		public static string cheatCode = "";
		public static int cheatMoney = 0;
		/// <summary>
		/// These three float cheat values and the two bools below start at their neutral defaults.
		/// The cheating flag and cheatCode above are the only record of which cheat is active.
		/// </summary>
		public static float cheatJeeperHealth = 1f;
		public static float cheatRoadblockStrength = 1f;
		public static float cheatFastJeepers = 1f;
		public static bool cheatSingleJeeper = false;
		public static bool cheatTowerUP = false;

		// Home base
		public static int m_iHomebase_X_Offset = 0;
		public static int m_iHomebase_Y_Offset = 0;
		/// <summary>
		/// The name is used exactly as written elsewhere, so renaming it means renaming every
		/// reference. As an example of how a frame count works in Animator.AddAnimatedGameObject: 4
		/// frames with a duration of 1 second give a frame delay of 1 / 4 = 0.25 s.
		/// </summary>
		public static int m_iHombebaseFrameCount = 4;

		// Level selection
		public static CCColor3B m_colorStageLabel = new CCColor3B(255, 255, 0);
		/// <summary>
		/// The four stage names are ordered One to Four, matching the One to Four naming of the
		/// stage graphics and music below.
		/// </summary>
		public static string levelSelectionStageOneName = "Bug World";
		public static string levelSelectionStageTwoName = "Water World";
		public static string levelSelectionStageThreeName = "Ghost World";
		public static string levelSelectionStageFourName = "King Jeeper's World";

		// Graphics: menus, backgrounds, screens
		public static string blackBackgroundGraphic = "black_background";
		public static string emptyMenuGrahic = "empty_menu";
		public static string emptyMenuWithGraphicsGrahic = "empty_menu_with_graphics";
		public static string homeScreenMenuGraphic = "home_screen_menu";
		public static string howToPlayMenuGraphic = "how_to_play_menu";
		public static string largeMenuBar = "large_menu_bar";
		public static string leaderBoardMenuGraphic = "leader_board_menu";
		public static string loseMenuGraphic = "lose_menu";
		public static string smallMenuBar = "small_menu_bar";
		public static string standardBackgroundGraphic = "standard_background";
		public static string towerTrainingMenuBasicGraphic = "tower_training_menu_basic";
		public static string towerTrainingMenuForRoadblocksGraphic = "tower_training_menu_for_roadblocks";
		public static string watchForRewardsMenuGraphic = "watch_for_rewards_menu";
		public static string winMenuGraphic = "win_menu";

		// Graphics: buttons and icons
		public static string bombPowerUpIcon = "bomb_power_up_icon";
		public static string buttonAutoUpgradeGraphic = "button_auto_upgrade";
		public static string buttonAutoUpgradePressedGraphic = "button_auto_upgrade_pressed";
		public static string buttonCheat = "button_cheat";
		public static string buttonEasyNormal = "button_easy_normal";
		public static string buttonEasySelected = "button_easy_selected";
		public static string buttonHardNormal = "button_hard_normal";
		public static string buttonHardSelected = "button_hard_selected";
		public static string buttonHowToPlay = "button_how_to_play";
		public static string buttonLeaderboard = "button_leaderboard";
		public static string buttonLevels = "button_levels";
		public static string buttonLevelsSelect = "button_levels_select";
		public static string buttonMainLeftNavigationArrow = "button_main_left_navigation_arrow";
		public static string buttonMainLeftNavigationArrowPressed = "button_main_left_navigation_arrow_pressed";
		public static string buttonMainRightNavigationArrow = "button_main_right_navigation_arrow";
		public static string buttonMainRightNavigationArrowPressed = "button_main_right_navigation_arrow_pressed";
		public static string buttonMediumNormal = "button_medium_normal";
		public static string buttonMediumSelected = "button_medium_selected";
		public static string buttonNext = "button_next";
		public static string buttonNextSelect = "button_next_select";
		public static string buttonNopeRed = "button_nope_red";
		public static string buttonOK = "button_ok";
		public static string buttonPowerUpTapperGraphic = "button_power_up_tapper";
		public static string buttonPowerUpTapperPressedGraphic = "button_power_up_tapper_pressed";
		public static string buttonResume = "button_resume";
		public static string buttonResumeSelect = "button_resume_select";
		public static string buttonRetry = "button_retry";
		public static string buttonRetrySelect = "button_retry_select";
		public static string buttonRewardedVideoBombs = "button_rewarded_video_bombs";
		public static string buttonRewardedVideoIceUps = "button_rewarded_video_ice_ups";
		public static string buttonRewardedVideoLifeUps = "button_rewarded_video_life_ups";
		public static string buttonSoundToggle = "button_sound_toggle";
		public static string buttonSpecialLeftNavigationArrow = "button_special_left_navigation_arrow";
		public static string buttonSpecialLeftNavigationArrowPressed = "button_special_left_navigation_arrow_pressed";
		public static string buttonSpecialRightNavigationArrow = "button_special_right_navigation_arrow";
		public static string buttonSpecialRightNavigationArrowPressed = "button_special_right_navigation_arrow_pressed";
		public static string buttonTheStory = "button_the_story";
		public static string buttonYesBlue = "button_yes_blue";
		public static string freezePowerUpIcon = "freeze_power_up_icon";
		public static string headphonesSmall = "headphones_small";
		public static string hintIcon = "hint_icon";
		public static string homeMenuIcon = "home_menu_icon";
		public static string homeScreenPlayButtonGraphic = "home_screen_play_button";
		public static string pauseIcon = "pause_icon";
		public static string stickyPowerUpIcon = "sticky_power_up_icon";

		// Graphics: stage tiles and board backgrounds
		public static string blastCraterLargeGraphic = "blast_crater_large";
		public static string blastCraterNormalGraphic = "blast_crater_normal";
		public static string stageFourBackgroundGraphic = "stage_four_background";
		public static string stageFourCornerStoneTileGraphic = "stage_four_corner_stone_tile";
		public static string stageFourFillerOneGraphic = "stage_four_filler_one";
		public static string stageFourFillerThreeGraphic = "stage_four_filler_three";
		public static string stageFourFillerTwoGraphic = "stage_four_filler_two";
		public static string stageFourHardRoadBlockGraphic = "stage_four_hard_road_block";
		public static string stageFourLargeRoadBlockGraphic = "stage_four_large_road_block";
		public static string stageFourPathwayTileGraphic = "stage_four_pathway_tile";
		public static string stageFourRoadBlockGraphic = "stage_four_road_block";
		public static string stageOneBackgroundGraphic = "stage_one_background";
		public static string stageOneCornerStoneTileGraphic = "stage_one_corner_stone_tile";
		public static string stageOneFillerOneGraphic = "stage_one_filler_one";
		public static string stageOneFillerThreeGraphic = "stage_one_filler_three";
		public static string stageOneFillerTwoGraphic = "stage_one_filler_two";
		public static string stageOneHardRoadBlockGraphic = "stage_one_hard_road_block";
		public static string stageOneLargeRoadBlockGraphic = "stage_one_large_road_block";
		public static string stageOnePathwayTileGraphic = "stage_one_pathway_tile";
		public static string stageOneRoadBlockGraphic = "stage_one_road_block";
		public static string stageThreeBackgroundGraphic = "stage_three_background";
		public static string stageThreeCornerStoneTileGraphic = "stage_three_corner_stone_tile";
		public static string stageThreeFillerOneGraphic = "stage_three_filler_one";
		public static string stageThreeFillerThreeGraphic = "stage_three_filler_three";
		public static string stageThreeFillerTwoGraphic = "stage_three_filler_two";
		public static string stageThreeHardRoadBlockGraphic = "stage_three_hard_road_block";
		public static string stageThreeLargeRoadBlockGraphic = "stage_three_large_road_block";
		public static string stageThreePathwayTileGraphic = "stage_three_pathway_tile";
		public static string stageThreeRoadBlockGraphic = "stage_three_road_block";
		public static string stageTwoBackgroundGraphic = "stage_two_background";
		public static string stageTwoCornerStoneTileGraphic = "stage_two_corner_stone_tile";
		public static string stageTwoFillerOneGraphic = "stage_two_filler_one";
		public static string stageTwoFillerThreeGraphic = "stage_two_filler_three";
		public static string stageTwoFillerTwoGraphic = "stage_two_filler_two";
		public static string stageTwoHardRoadBlockGraphic = "stage_two_hard_road_block";
		public static string stageTwoLargeRoadBlockGraphic = "stage_two_large_road_block";
		public static string stageTwoPathwayTileGraphic = "stage_two_pathway_tile";
		public static string stageTwoRoadBlockGraphic = "stage_two_road_block";

		// Graphics: level selection
		public static string levelRestrictedGraphic = "level_restricted";
		public static string levelSelectionAchievementPlate = "level_selection_achievement_plate";
		public static string levelSelectionAchievementStarBlue = "level_selection_achievement_star_blue";
		public static string levelSelectionAchievementStarBlueEmpty = "level_selection_achievement_star_blue_empty";
		public static string levelSelectionAchievementStarRed = "level_selection_achievement_star_red";
		public static string levelSelectionAchievementStarRedEmpty = "level_selection_achievement_star_red_empty";
		public static string levelSelectionAchievementStarYellow = "level_selection_achievement_star_yellow";
		public static string levelSelectionAchievementStarYellowEmpty = "level_selection_achievement_star_yellow_empty";
		public static string levelSelectionBackgroundFourGraphic = "level_selection_background_four";
		public static string levelSelectionBackgroundOneGraphic = "level_selection_background_one";
		public static string levelSelectionBackgroundThreeGraphic = "level_selection_background_three";
		public static string levelSelectionBackgroundTwoGraphic = "level_selection_background_two";
		/// <summary>
		/// Unlike the other graphic names, this one ends in an underscore, so it is not a complete
		/// asset name by itself.
		/// </summary>
		public static string levelSelectionBadgeNumberRoot = "level_badge_";
		public static string levelSelectionStageFourGraphic = "level_selection_stage_four";
		public static string levelSelectionStageOneGraphic = "level_selection_stage_one";
		public static string levelSelectionStageThreeGraphic = "level_selection_stage_three";
		public static string levelSelectionStageTwoGraphic = "level_selection_stage_two";

		// Graphics: comic pop-ups and fly-outs
		public static string comicAutoUpgradeTowersGraphic = "comic_auto_upgrade_towers";
		public static string comicBoomGraphic = "comic_boom";
		public static string comicChillGraphic = "comic_chill";
		public static string comicExcellentGraphic = "comic_excellent";
		public static string comicNeedMoreMoneyGraphic = "comic_need_more_money";
		public static string comicNewPowerUpsGraphic = "comic_new_power_ups";
		public static string comicNoMoreUpgradesGraphic = "comic_no_more_upgrades";
		public static string comicSecretFoundGraphic = "comic_secret_found";
		public static string comicSplatGraphic = "comic_splat";
		public static string comicThousandMoneyUpGraphic = "comic_thousand_money_up";
		public static string comicThreeHealthUpGraphic = "comic_three_health_up";
		public static string comicTowersAutoUpgradedGraphic = "comic_towers_auto_upgraded";
		public static string comicTowerUpGraphic = "comic_tower_up";
		public static string flyoutDistressed = "flyout_distressed";
		public static string flyoutEndGameBossTauntMyself = "flyout_end_game_boss_taunt_myself";
		public static string flyoutJeeperTauntFourGraphic = "flyout_jeeper_taunt_four";
		public static string flyoutJeeperTauntOneGraphic = "flyout_jeeper_taunt_one";
		public static string flyoutJeeperTauntThreeGraphic = "flyout_jeeper_taunt_three";
		public static string flyoutJeeperTauntTwoGraphic = "flyout_jeeper_taunt_two";
		public static string flyoutOpeningMessage = "flyout_opening_message";
		public static string homeBaseHitComicGraphic = "home_base_hit_comic";

		// Graphics: special roadblocks, power-up blocks, creature overlays
		public static string bluePowerUpRoadBlock = "blue_power_up_road_block";
		public static string blueStripedPowerUpRoadBlock = "blue_striped_power_up_road_block";
		public static string chestRoadBlock = "chest_road_block";
		public static string creatureSplatGraphic = "creature_splat";
		public static string frozenCreatureGraphic = "frozen_creature";
		public static string heartPowerUpBlock = "heart_power_up_block";
		public static string keyRoadBlock = "key_road_block";
		public static string openSecretChestGraphic = "open_secret_chest";
		public static string redStripedPowerUpRoadBlock = "red_striped_power_up_road_block";
		public static string whiteStripedPowerUpRoadBlock = "white_striped_power_up_road_block";
		public static string yellowPowerUpRoadBlock = "yellow_power_up_road_block";

		// Graphics: in-game HUD, home base, towers, money
		public static string healthBar = "health_bar";
		public static string healthBarBackground = "health_bar_background";
		public static string hitsRemainingBadgeBackgroundGraphic = "hits_remaining_badge_background";
		public static string homeBaseExtra = "home_base_extra";
		public static string moneyUpBackgroundGraphic = "money_up_background";
		public static string moneyUpCoinGraphic = "money_up_coin";
		public static string portalBackgroundGraphic = "portal_background";
		public static string portalGraphic = "portal";
		public static string powerUpBarBackgroundGraphic = "power_up_bar_background";
		public static string powerUpBarGraphic = "power_up_bar";
		public static string powerUpTapperFastImage = "power_up_tapper_fast_image";
		public static string powerUpTapperSlowImage = "power_up_tapper_slow_image";
		public static string towerMenuPallet = "tower_menu_pallet";
		public static string towerPlacementCrosshairs = "tower_placement_crosshairs";
		public static string towerPlacementSellTower = "tower_placement_sell_tower";
		public static string towerPlacementUnavailable = "tower_placement_unavailable";
		public static string towerPlacementUpgradeSellTower = "tower_placement_upgrade_sell_tower";
		public static string towerPlacementUpgradeUnavailableArrow = "tower_placement_upgrade_unavailable_arrow";
		public static string towerPlacementUpgradeYesArrow = "tower_placement_upgrade_yes_arrow";

		// Graphics: achievements
		public static string achievementScoreStarBlue = "achievement_score_star_blue";
		public static string achievementScoreStarGold = "achievement_score_star_gold";
		public static string achievementScoreStarRed = "achievement_score_star_red";
		public static string achievementScoreStarYellow = "achievement_score_star_yellow";

		// Graphics: splash screens
		public static string lucidLogClosedEyes = "lucid_log_closed_eyes";
		public static string lucidLogOpenEyes = "lucid_log_open_eyes";
		public static string lucidSecondSplash = "lucid_second_splash";

		// Sprite sheets
		public static string homeBasePlist = "home_base_anim";

		// Sound effects
		public static string autoUpgradeNoSound = "auto_upgrade_no_sound";
		public static string autoUpgradeYesSound = "auto_upgrade_yes_sound";
		public static string bigAchievementSound = "big_achievement_sound";
		public static string cheatSpinnerSound = "cheat_spinner_sound";
		public static string destroyAllCreaturesExplosionSound = "destroy_all_creatures_explosion_sound";
		public static string freezePowerUpPrimarySound = "freeze_power_up_primary_sound";
		public static string freezePowerUpSecondarySound = "freeze_power_up_secondary_sound";
		public static string gameLoseMusic = "game_lose_music";
		public static string gameWinMusic = "game_win_music";
		public static string healthUpSound = "health_up_sound";
		public static string homeBaseDestroyedSound = "home_base_destroyed_sound";
		public static string homeBaseHitSound = "home_base_hit_sound";
		public static string jeeperAmmoOneSound = "jeeper_ammo_one_sound";
		public static string jeeperDefaultTauntSound = "jeeper_default_taunt_sound";
		public static string jeeperKillSoundEight = "jeeper_kill_sound_eight";
		public static string jeeperKillSoundFive = "jeeper_kill_sound_five";
		public static string jeeperKillSoundFour = "jeeper_kill_sound_four";
		public static string jeeperKillSoundNine = "jeeper_kill_sound_nine";
		public static string jeeperKillSoundOne = "jeeper_kill_sound_one";
		public static string jeeperKillSoundSeven = "jeeper_kill_sound_seven";
		public static string jeeperKillSoundSix = "jeeper_kill_sound_six";
		public static string jeeperKillSoundThree = "jeeper_kill_sound_three";
		public static string jeeperKillSoundTwo = "jeeper_kill_sound_two";
		public static string jeeperSpawnSoundOne = "jeeper_spawn_sound_one";
		public static string jeeperSpawnSoundTwo = "jeeper_spawn_sound_two";
		public static string jeeperTauntEndGameBossSound = "jeeper_taunt_end_game_boss_sound";
		public static string jeeperTauntFourSound = "jeeper_taunt_four_sound";
		public static string jeeperTauntOneSound = "jeeper_taunt_one_sound";
		public static string jeeperTauntThreeSound = "jeeper_taunt_three_sound";
		public static string jeeperTauntTwoSound = "jeeper_taunt_two_sound";
		public static string keyDestroyedSound = "key_destroyed_sound";
		public static string moneyCollectedSound = "money_collected_sound";
		public static string moneyUpSound = "money_up_sound";
		public static string openSecretChestSound = "open_secret_chest_sound";
		public static string pauseGameSound = "pause_game_sound";
		public static string powerUpAcquiredSound = "power_up_acquired_sound";
		public static string powerUpSplatSound = "power_up_splat_sound";
		public static string powerUpTapperSound = "power_up_tapper_sound";
		public static string roadBlockExplosionNormalSound = "road_block_explosion_normal_sound";
		public static string standardMenuSound = "standard_menu_sound";
		public static string startGameMenuSound = "start_game_menu_sound";
		public static string towerFailurePowerDownSound = "tower_failure_power_down_sound";
		public static string towerPlacementSound = "tower_placement_sound";
		public static string towerSelectSound = "tower_select_sound";

		// Music
		public static string additionalStageAMusic = "additional_stage_a_music";
		public static string additionalStageBMusic = "additional_stage_b_music";
		public static string cutSceneMusic = "cut_scene_music";
		public static string homeScreenMusic = "home_screen_music";
		public static string leaderBoardMusic = "leader_board_music";
		public static string lucidSplashScreenMusic = "lucid_splash_screen_music";
		public static string pauseMenuSong = "pause_menu_song";
		public static string stageFourBossMusic = "stage_four_boss_music";
		public static string stageFourMusic = "stage_four_music";
		public static string stageOneBossMusic = "stage_one_boss_music";
		public static string stageOneMusic = "stage_one_music";
		public static string stageThreeBossMusic = "stage_three_boss_music";
		public static string stageThreeMusic = "stage_three_music";
		public static string stageTwoBossMusic = "stage_two_boss_music";
		public static string stageTwoMusic = "stage_two_music";
		public static string subMenuMusic = "sub_menu_music";

		// Fonts
		public static string standardLabelFontA = "Chicken Butt";
		public static string standardLabelFontB = "Chicken Butt.ttf";
		public static string standardLabelFontC = "ARIAL";
		public static string standardLabelFontD = "ARIAL";
		public static string standardLabelFontE = "chicken_butt.fnt";

		// Current level (set by LevelEngine)
		public static string levelHintText = "";
		/// <summary>
		/// These three initializers copy the fields declared above them. That works only because
		/// static initializers run in textual order; moved higher, they would copy null. Strings
		/// are immutable, so later reassigning homeScreenMusic, stageOneBossMusic or
		/// flyoutJeeperTauntOneGraphic does not change these copies.
		/// </summary>
		public static string currentSong = homeScreenMusic;
		public static string defaultBossMusic = stageOneBossMusic;
		/// <summary>
		/// Empty until a level sets it.
		/// </summary>
		public static string jeeperTauntSound = "";
		public static string flyoutJeepersTauntGraphic = flyoutJeeperTauntOneGraphic;

		// Cheat codes: earned on a perfect level from m_iLevelRestrictor on, entered on the cheat code menu
		public static List<CheatCode> cheatCodes = new List<CheatCode>
		{
			new CheatCode("83412", "Gimmee More Money!", "More Money Cheat!", "Sweet!  More money means more towers and more options!!!", 1),
			new CheatCode("42335", "Weak Jeepers!", "Weak Jeepers! Cheat!", "Sweet!  Now the Jeepers! will be easier to destroy!!!", 3),
			new CheatCode("10877", "Tower-Up", "Tower-Up Cheat!", "Sweet!  Now the towers will be set to the max!!!", 5),
			new CheatCode("54223", "Weak Roadblocks", "Weak Roadblocks Cheat!", "Sweet!  Now the roadblock will be easier to destroy!!!", 7),
			new CheatCode("34971", "Speedy Jeepers!", "Speedy Jeeps Cheat!", "Sweet!  Now the Jeepers! will move super fast!!!  Hint: Perhaps you could use the Weak Jeepers! cheat now.", 9),
			new CheatCode("10094", "Lonely Jeepers!", "Lonely Jeeps Cheat!", "Sweet!  Now each wave will have only one Jeeper!", 11),
			new CheatCode("97623", "Game Winner!", "Game Winner Cheat!", "Great!  Now those Jeepers! don't stand a chance!!!", 13)
		};

		/// <summary>
		/// Called from every catch block in GameVars and GameController, so it must never throw
		/// itself. The whole body is wrapped in a catch-all for that reason.
		/// </summary>
		public static void LogError(string where, string message)
		{
			// If this threw, the exception would escape from the caller's own catch block and undo
			// the caller's error handling.
			try
			{
				// For example, LogError("GameVars.LoadAds", "timeout") writes "Jeepers error in
				// GameVars.LoadAds: timeout" here and passes "GameVars.LoadAds: timeout" to the
				// activity.
				Console.Error.WriteLine("Jeepers error in " + where + ": " + message);

				// Before GameController.Initialize runs, there is no activity, and errors go only
				// to the standard error stream.
				if (mainActivity != null)
				{
					mainActivity.LogError(where + ": " + message);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Changes only the local flag and tells the activity nothing, so an ad already requested
		/// from the activity is not stopped by this call.
		/// </summary>
		public static void CancelAds()
		{
			showingAds = false;
		}

		/// <summary>
		/// Each of the four public ad methods passes its own name as the log location and a lambda
		/// that CallAds runs on the activity only when ads are allowed.
		/// </summary>
		public static void LoadAds()
		{
			CallAds("GameVars.LoadAds", activity => activity.LoadInterstitialAds());
		}

		public static void LoadRewardedAds()
		{
			CallAds("GameVars.LoadRewardedAds", activity => activity.LoadRewardedAds());
		}

		public static void ShowInterstitialAds()
		{
			CallAds("GameVars.ShowInterstitialAds", activity => activity.ShowInterstitialAds());
		}

		public static void ShowRewardedVideoAds()
		{
			CallAds("GameVars.ShowRewardedVideoAds", activity => activity.ShowRewardedVideoAds());
		}

		// Ads go through the activity; with ads off (or no activity yet) nothing shows and no one waits for one.
		private static void CallAds(string where, Action<CustomActivity> call)
		{
			try
			{
				// adsOn is tested first, so turning ads off suppresses every ad call even when an
				// activity exists. A skipped call still clears showingAds.
				if (!adsOn || mainActivity == null)
				{
					CancelAds();
					return;
				}
				// Any exception from the activity call lands in the catch below rather than
				// reaching the layer that asked for the ad.
				call(mainActivity);
			}
			catch (Exception ex)
			{
				// The flag is cleared before logging, so a failed ad call leaves showingAds false
				// exactly as the skip path does.
				CancelAds();
				LogError(where, ex.Message);
			}
		}

		/// <summary>
		/// Answers false both when no activity is set and when the activity call throws. Callers
		/// therefore treat "unknown" the same as "offline".
		/// </summary>
		public static bool InternetStatus()
		{
			try
			{
				if (mainActivity == null)
				{
					return false;
				}
				return mainActivity.InternetStatus();
			}
			catch (Exception ex)
			{
				LogError("GameVars.InternetStatus", ex.Message);
				return false;
			}
		}

		public static void PurchaseGame()
		{
			try
			{
				// Without an activity, this silently does nothing. The method returns no result,
				// so callers cannot tell whether a purchase was started.
				if (mainActivity != null)
				{
					mainActivity.PurchaseToUnlock();
				}
			}
			catch (Exception ex)
			{
				LogError("GameVars.PurchaseGame", ex.Message);
			}
		}

		public static bool IsDemoVersion()
		{
			// Pure negation of GameStateManager.gamePurchased, read fresh on every call, so a
			// purchase recorded there takes effect at once.
			return !GameStateManager.gamePurchased;
		}

		/// <summary>
		/// Counts a play. While the app is not rated, every RatingModulous-th play asks for a rating
		/// instead (returns false: the caller stays where it is); otherwise returns true.
		/// </summary>
		public static bool CheckAppRating()
		{
			try
			{
				// Every RatingModulous-th play asks for a rating until the app is rated.
				bool askForRating = !GameStateManager.isAppRated && GameStateManager.rateCheckCounter % GameStateManager.RatingModulous == 0;
				// Incremented on every call, whether or not a prompt is shown, and even after the
				// app is rated; only the rated flag stops the prompts.
				GameStateManager.rateCheckCounter++;

				if (askForRating)
				{
					// The prompt is pushed over the running scene, so popping it returns the
					// player to the same scene. Returning false tells the caller not to move on.
					GameController.PushSceneUsingLayer(new RateAppLayer());
					return false;
				}
			}
			catch (Exception ex)
			{
				LogError("GameVars.CheckAppRating", ex.Message);
			}
			// Also reached after an exception, so a failure in the rating check never blocks play.
			return true;
		}

		public static string getCutSceneStageTaunt(int stage)
		{
			// Any stage other than 2, 3 or 4, including 1, 0, negatives or 5 and above, gets the
			// default text. This switch and getCutSceneStageBossAnim must stay in step, or a stage
			// would pair one stage's text with another's animation.
			switch (stage)
			{
				case 2:
					return "The Fish Boss and his wet Jeepers! are swimming up to the castle.  Keep your towers dry!";
				case 3:
					return "The Ghost Boss haunts these lands.  The frozen Jeepers! won't melt by themselves...";
				case 4:
					return "King Jeeper! himself is on his way.  Beat him and the worlds are safe!";
				default:
					return "The Lady Bug Boss and her swarm want your castle.  Don't fear the Jeeper!";
			}
		}

		public static string getCutSceneStageBossAnim(int stage)
		{
			// The return values have the same form as homeBasePlist. As in the switch above, every
			// stage not listed falls to the default, so a fifth stage would silently reuse the
			// default animation until a case is added here.
			switch (stage)
			{
				case 2:
					return "mean_red_fish_anim";
				case 3:
					return "mean_ghost_anim";
				case 4:
					return "king_jeeper_anim";
				default:
					return "boss_lady_bug_anim";
			}
		}
	}
}
