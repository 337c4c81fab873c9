using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Android.Gms.Ads;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using Plugin.StoreReview;
using Xunit;

namespace Jeepers.Tests
{
    // Saved games, the rating prompt, the purchase and the ads, through MainActivity and the stand-ins.
    public class ServiceTests
    {
        public ServiceTests() => Phone.FreshInstall();

        // Saved game

        [Fact]
        public void QuittingSavesTheGameAndTheNextStartLoadsIt()
        {
            var phone = Phone.Start();
            // Index 2 of the sound menu. The splash screens are never passed, as only the running
            // activity is needed.
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children.ElementAt(2));  // "Sound Only"
            GameStateManager.highestLevelAchieved = 3;
            GameStateManager.gamePurchased = true;
            // Level 2's perfect star, read back after the restart with GetAchievement.
            GameStateManager.SetAchievement(2, 9060);
            GameStateManager.gameScoresByLevel.Add(new GameLevelScore("Level 1", 0));
            GameStateManager.gameScoresByLevel[0].scoreData.Add(new ScoreData(0, false, 4200, 5000, "Player 1"));
            // Pause, stop and destroy, after which the file is expected to hold all of these
            // values.
            phone.Quit();

            // Restart resets the statics but keeps the file, so each value asserted next must come
            // from the load.
            Phone.Restart();

            Assert.True(GameStateManager.isSoundOn);
            Assert.False(GameStateManager.isMusicOn);
            Assert.Equal(3, GameStateManager.highestLevelAchieved);
            Assert.True(GameStateManager.gamePurchased);
            Assert.True(GameStateManager.GetAchievement(2, 9060));
            Assert.Equal(4200, GameStateManager.gameScoresByLevel[0].scoreData.Single().score);
        }

        [Theory]
        [InlineData(null)]                                            // no save file
        [InlineData("{\"isAppRated\":false,\"playCount\":3,\"highestL")]  // cut off while writing
        public void WithoutAReadableSaveTheGameStartsFresh(string saved)
        {
            // Null leaves the file missing, as FreshInstall left it. The other row is JSON cut off
            // in the middle of a name.
            if (saved != null)
                WriteSave(saved);
            var errors = new StringWriter();
            var stderr = Console.Error;
            // The load error goes to stderr and is captured here. The finally restores stderr even
            // if ToMainMenu throws, so later tests write to the console again.
            Console.SetError(errors);
            try
            {
                Phone.ToMainMenu();
            }
            finally
            {
                Console.SetError(stderr);
            }

            // Both fields are at their start values, as with no save.
            Assert.Equal(1, GameStateManager.highestLevelAchieved);
            Assert.Equal(1, GameStateManager.rateCheckCounter);
            // The message naming GetGameStateData is expected only when a file was there and
            // failed to parse.
            Assert.Equal(saved != null, errors.ToString().Contains("GetGameStateData"));
        }

        [Fact]
        public void ThePlayCountSurvivesARestart()
        {
            var phone = Phone.ToMainMenu();
            phone.TapItem(100);                       // first play goes through
            phone.Tap(756, 436);                      // home
            phone.TapItem(100);                       // second play asks
            phone.TapItem(2);                         // Nope
            // Quit writes the play count to the save.
            phone.Quit();

            // Unlike FreshInstall, Restart keeps the save.
            phone = Phone.Restart();
            // Same way in as Phone.ToMainMenu, on the restarted phone.
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children.First());
            phone.Tap(400, 240);
            phone.Tap(400, 240);
            phone.TapItem(100);                       // third play: not its turn

            // Third play goes straight to difficulty, with no rating prompt in between.
            phone.LayerAs<DifficultySelectionMenuLayer>();
        }

        // Rating prompt

        [Fact]
        public void EverySecondPlayAsksForARatingAndYesOpensTheStorePage()
        {
            var phone = Phone.ToMainMenu();
            phone.TapItem(100);
            phone.LayerAs<DifficultySelectionMenuLayer>();
            // Taps the home icon by its screen position.
            phone.Tap(756, 436);                      // home
            phone.TapItem(100);
            phone.LayerAs<RateAppLayer>();

            phone.TapItem(1);                         // Yes

            phone.LayerAs<MainMenuLayer>();
            Assert.True(GameStateManager.isAppRated);
            // The rating is written to the save at once and read back here as JSON.
            Assert.True((bool)SavedGame()["isAppRated"]);
            Assert.Equal("com.example.jeepers", CrossStoreReview.LastOpenedAppId);
            // Once rated, Play goes straight through.
            phone.TapItem(100);
            phone.LayerAs<DifficultySelectionMenuLayer>();
        }

        [Fact]
        public void NopeLeavesTheAppUnratedAndAsksAgainTwoPlaysLater()
        {
            var phone = Phone.ToMainMenu();
            // Set after start-up so the next play is the one that asks.
            GameStateManager.rateCheckCounter = 2;
            phone.TapItem(100);
            phone.TapItem(2);                         // Nope

            phone.LayerAs<MainMenuLayer>();
            Assert.False(GameStateManager.isAppRated);
            // Nope opens no store page.
            Assert.Null(CrossStoreReview.LastOpenedAppId);
            phone.TapItem(100);                       // off its turn
            phone.LayerAs<DifficultySelectionMenuLayer>();
            // Home, then the next play.
            phone.Tap(756, 436);
            phone.TapItem(100);                       // on its turn again
            phone.LayerAs<RateAppLayer>();
        }

        // Purchase

        [Fact]
        public void UnpaidDemoKeepsLevelsAboveFiveLocked()
        {
            // Set before start-up, so only the demo cap can hold level 6 back.
            GameStateManager.highestLevelAchieved = 16;
            var phone = Phone.ToMainMenu();
            phone.TapItem(100);                       // Play asks billing for the full game
            phone.TapItem(1);                         // Easy

            // One product requested: the full game.
            Assert.Equal(new[] { "jps_wlds_full_iap_16" }, CrossInAppBilling.RequestedProducts);
            Assert.True(GameVars.IsDemoVersion());
            // The demo allows levels 1 to 5.
            Assert.Equal(5, GameStateManager.highestLevelAllowed);
            phone.TapItem(120);                       // stage two
            // Tile 6 is locked, so level selection stays on screen.
            phone.TapItem(6);
            phone.LayerAs<LevelSelectionLayer>();
        }

        [Fact]
        public void PaidAnswerUnlocksAllSixteenLevelsAndSaves()
        {
            GameStateManager.highestLevelAchieved = 16;
            CrossInAppBilling.AnswerPaidForTests(true);
            var phone = Phone.ToMainMenu();
            phone.TapItem(100);

            Assert.False(GameVars.IsDemoVersion());
            Assert.Equal(16, GameStateManager.highestLevelAllowed);
            // The purchase and the raised cap are both written to the save at once.
            Assert.True((bool)SavedGame()["gamePurchased"]);
            Assert.Equal(16, (int)SavedGame()["highestLevelAllowed"]);
            phone.TapItem(1);
            phone.TapItem(120);
            phone.TapItem(6);
            phone.LayerAs<StageStartWithEndingBoss>();
        }

        [Theory]
        [InlineData(3, typeof(GameLayer))]            // the demo goes on to level 4
        [InlineData(4, typeof(WinMenuLayer))]         // and stops there
        public void DemoNextAsksForThePurchaseAndStopsAfterLevelFour(int won, Type after)
        {
            // Rated so that no rating prompt comes in between.
            GameStateManager.isAppRated = true;
            var phone = Phone.ToMainMenu();
            WinLevel(phone);
            phone.TapItem(1);                         // OK
            // 1.1 s is 66 frames, for the delayed change to the win menu.
            phone.Wait(1.1f);
            phone.LayerAs<WinMenuLayer>();
            // Set after level 1 is won, so that Next acts as if level 3 or 4 had been won.
            GameVars.currentLevel = won;              // as if that level had been won
            // Clears the request made by the Play tap inside WinLevel, so only the request from
            // Next is counted.
            CrossInAppBilling.ResetForTests();

            phone.TapItem(3);                         // Next

            Assert.Equal(new[] { "jps_wlds_full_iap_16" }, CrossInAppBilling.RequestedProducts);
            // Won 3 starts level 4 in a GameLayer. Won 4 stays on the win menu.
            Assert.IsType(after, phone.Layer);
        }

        // Ads

        [Fact]
        public void WonLevelsOkShowsAnInterstitialThenTheWinMenu()
        {
            GameStateManager.isAppRated = true;
            var phone = Phone.ToMainMenu();
            WinLevel(phone);

            phone.TapItem(1);                         // OK

            Assert.Equal(new[] { "interstitial" }, MobileAds.ShownAds);
            // showingAds is false again once the interstitial is done.
            Assert.False(GameVars.showingAds);
            phone.Wait(1.1f);
            phone.LayerAs<WinMenuLayer>();
        }

        [Fact]
        public void WithAdsOffOkLeadsToTheWinMenuEvenOffline()
        {
            GameVars.adsOn = false;
            CrossConnectivity.SetConnectedForTests(false);
            GameStateManager.isAppRated = true;
            var phone = Phone.ToMainMenu();
            WinLevel(phone);

            phone.TapItem(1);                         // OK
            phone.Wait(1.1f);

            Assert.Empty(MobileAds.ShownAds);
            phone.LayerAs<WinMenuLayer>();
        }

        [Fact]
        public void AnAdThatFailsToLoadIsSkipped()
        {
            // Set before start-up, so the ad loads made at launch fail.
            MobileAds.LoadFailureForTests = 3;        // no fill
            GameStateManager.isAppRated = true;
            var phone = Phone.ToMainMenu();

            // The failure is already recorded before any level is played.
            Assert.True(GameVars.adsFailed);
            WinLevel(phone);
            phone.TapItem(1);
            phone.Wait(1.1f);

            Assert.Empty(MobileAds.ShownAds);
            phone.LayerAs<WinMenuLayer>();
        }

        // Rewarded video

        [Theory]
        [InlineData(2)]                               // bombs
        [InlineData(3)]                               // ice
        [InlineData(4)]                               // life-ups
        public void RewardedVideoGrantsItsRewardBackInTheLevel(int button)
        {
            var phone = Phone.ToMainMenu();
            // Cleared so no first-time tower message shows in the level.
            GameStateManager.firstRunTower = false;
            var game = phone.StartLevel(1);
            // Read before the reward, so the life-up can be checked as hits + 3.
            int hits = game.level.hitsAllowed;
            phone.Tap(471, 450);                      // the bomb icon, none in stock
            phone.LayerAs<RewardedVideoLayer>();

            phone.TapItem(button);
            phone.TapItem(10);                        // Resume
            // 3.1 s is 186 frames, for the video to finish and the level to resume.
            phone.Wait(3.1f);

            Assert.Equal(new[] { "rewarded" }, MobileAds.ShownAds);
            Assert.Equal(button == 2 ? 1 : 0, game.boomPowerUps);
            Assert.Equal(button == 3 ? 1 : 0, game.freezePowerUps);
            // Only the chosen reward changes: one bomb, one ice, or three more hits.
            Assert.Equal(button == 4 ? hits + 3 : hits, game.level.hitsAllowed);
        }

        [Fact]
        public void RewardedVideoThatFailedToLoadGrantsNothing()
        {
            MobileAds.LoadFailureForTests = 3;
            var phone = Phone.ToMainMenu();
            GameStateManager.firstRunTower = false;
            var game = phone.StartLevel(1);
            phone.Tap(471, 450);

            phone.TapItem(2);                         // bombs
            phone.TapItem(10);
            phone.Wait(3.1f);

            Assert.Empty(MobileAds.ShownAds);
            // showingAds ends false even though no video played.
            Assert.False(GameVars.showingAds);
            Assert.Equal(0, game.boomPowerUps);
        }

        static void WriteSave(string text)
        {
            // FileMode.Create replaces any earlier file.
            using (var writer = new StreamWriter(new IsolatedStorageFileStream(Phone.SaveFile, FileMode.Create, FileAccess.Write)))
                writer.Write(text);
        }

        static JObject SavedGame()
        {
            // Reads back the JSON the game wrote, for checks on single fields.
            using (var reader = new StreamReader(new IsolatedStorageFileStream(Phone.SaveFile, FileMode.Open, FileAccess.Read)))
                return JObject.Parse(reader.ReadToEnd());
        }

        // Level 1 with one Jeeper a wave: they walk into the base and the level is won with hits to spare.
        static void WinLevel(Phone phone)
        {
            // No first-time tower message in the level.
            GameStateManager.firstRunTower = false;
            GameVars.cheatSingleJeeper = true;
            phone.StartLevel(1);
            // Waits up to 300 s of game time, checked every 0.25 s.
            phone.WaitUntil(() => phone.Layer is ScoreBoardLayer, 300);
        }
    }
}
