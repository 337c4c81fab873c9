/*
 * Drives whole levels through the test Phone: it opens the main menu, starts a level, taps board
 * points or menu items, and lets game time pass with Wait and WaitUntil, where each wait is given
 * in seconds. Each test sets its preconditions on the static GameStateManager and GameVars after
 * the constructor's fresh install and before Phone.ToMainMenu. Results are read from the running
 * layer, from game state such as level.waves and level.hitsAllowed, and from the labels on show,
 * which the helpers at the end find by their text or position.
 */
using System;
using System.Linq;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Xunit;

namespace Jeepers.Tests
{
    // The end of a level: home-base hits, win and score board, loss, pause, hint and the training cards.
    public class LevelEndTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one. The
        /// static GameStateManager and GameVars values that a test sets therefore come after this
        /// reset.
        /// </summary>
        public LevelEndTests() => Phone.FreshInstall();

        // Home base

        [Fact]
        public void AJeeperReachingTheHomeBaseCostsAHitShownOnItsLabel()
        {
            // Most tests call this first. FirstRunTrainingCardsShowWithTheirPointersAndOkResumes
            // leaves it out and gets the first-run training cards.
            Phone.SeenAllMessages();
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);
            var hits = HitsLabel(phone, game);
            Assert.Equal("8", hits.Text);

            // No tower is placed, so within 40 seconds a Jeeper walks in. That one arrival takes
            // the label from 8 to 7 and matches hitsAllowed, and the game layer is still the one
            // running.
            phone.WaitUntil(() => hits.Text != "8", 40);

            Assert.Equal("7", hits.Text);
            Assert.Equal(7, game.level.hitsAllowed);
            Assert.Same(game, phone.Layer);
        }

        [Fact]
        public void ABossReachingTheHomeBaseLosesTheLevelWithHitsLeft()
        {
            Phone.SeenAllMessages();
            WonLevels(3);
            GameVars.cheatSingleJeeper = true;   // six Jeepers, then the Lady Bug boss
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(4);
            var hits = HitsLabel(phone, game);

            phone.WaitUntil(() => hits.Text == "4", 80);   // every Jeeper is in; the boss is on its way
            // Assert.Single requires exactly one wave of level 4 to be a boss.
            Assert.Single(game.level.waves, wave => wave.m_bIsBoss);

            // The label read 4 before the boss arrived and reads 0 at the loss, so the boss alone
            // used up every hit that was left.
            WaitFor<LoseMenuLayer>(phone, 60);
            Assert.Equal("0", hits.Text);
        }

        // Win

        [Fact]
        public void WinningShowsTheScoreBoardUnlocksTheNextLevelAndOkLeadsToTheWinMenu()
        {
            Phone.SeenAllMessages();
            GameStateManager.isAppRated = true;
            WeakBoard();
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);
            PlaceTower(phone, 468, 186);
            PlaceTower(phone, 468, 254);
            // The cash bonus below is checked against this value: a level ending with 1500 would
            // show a Cash Bonus of 3000.
            var moneyLeft = WaitForWin(phone);

            var saved = GameStateManager.gameScoresByLevel.Single().scoreData.Single();
            Assert.True(Showing(phone, "New Level Unlocked!"));
            Assert.Equal(saved.score, ScoreValue(phone, "Base Score"));
            Assert.Equal(2 * moneyLeft, ScoreValue(phone, "Cash Bonus"));
            Assert.Equal(10000, ScoreValue(phone, "Wave Bonus"));
            Assert.Equal(10000, ScoreValue(phone, "Defeat All Jeepers"));
            // Total is Base Score + 2 × money left + 10000 wave bonus + 10000 defeat-all bonus.
            Assert.Equal(saved.score + 2 * moneyLeft + 20000, ScoreValue(phone, "Total"));
            // Winning level 1 for the first time raises the highest level to 2, the level the "New
            // Level Unlocked!" line refers to.
            Assert.Equal(2, GameStateManager.highestLevelAchieved);

            phone.TapItem(1);   // OK
            WaitFor<WinMenuLayer>(phone, 3);   // after the interstitial
            phone.TapItem(3);   // Next
            phone.LayerAs<GameLayer>();
            // Next starts the level after the one just won.
            Assert.Equal(2, GameVars.currentLevel);
        }

        [Fact]
        public void TheLevelIsNotWonWhileWavesRemainToSpawn()
        {
            Phone.SeenAllMessages();
            WeakBoard();
            GameVars.cheatSingleJeeper = true;
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);
            PlaceTower(phone, 468, 322);

            // The first wave has nothing left to spawn and everything it spawned is dead, yet
            // later waves remain.
            phone.WaitUntil(() => game.level.waves[0].creatureCount == 0 && game.AllCreaturesDead(), 10);
            phone.Wait(2);   // the board stays empty until the next wave

            // The game layer is still running, so clearing the board between waves is not a win.
            Assert.Same(game, phone.Layer);
            WaitForWin(phone);
        }

        [Fact]
        public void AJeeperThatReachedTheBaseForfeitsTheDefeatAllBonus()
        {
            Phone.SeenAllMessages();
            GameVars.cheatSingleJeeper = true;
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);

            WaitForWin(phone);

            Assert.Equal(0, ScoreValue(phone, "Base Score"));
            Assert.Equal(3000, ScoreValue(phone, "Cash Bonus"));
            Assert.Equal(0, ScoreValue(phone, "Defeat All Jeepers"));
            // 13000 = 0 base + 3000 cash + 10000 wave bonus + 0 defeat-all, since a Jeeper reached
            // the base and no tower was placed.
            Assert.Equal(13000, ScoreValue(phone, "Total"));
        }

        [Theory]
        [InlineData(1, true, 2)]    // the highest level played: the next one unlocks
        [InlineData(3, false, 3)]   // a replay of an earlier level
        public void NewLevelUnlockedShowsOnlyWhenTheWinUnlocksALevel(int highestBefore, bool unlocked, int highestAfter)
        {
            Phone.SeenAllMessages();
            // WonLevels(highestBefore - 1) records every level below highestBefore as won, so
            // level 1 is a replay only in the second case.
            WonLevels(highestBefore - 1);
            GameVars.cheatSingleJeeper = true;
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);

            WaitForWin(phone);

            Assert.Equal(unlocked, Showing(phone, "New Level Unlocked!"));
            Assert.Equal(highestAfter, GameStateManager.highestLevelAchieved);
        }

        [Fact]
        public void APerfectWinEarnsThePerfectHighScoreAndSecretStars()
        {
            Phone.SeenAllMessages();
            WeakBoard();
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);
            PlaceTower(phone, 196, 50);
            PlaceTower(phone, 468, 186);
            phone.Tap(196, 186);   // the secret roadblock: every tower aims at it
            WaitForWin(phone);

            // The star labels are awaited one after another, with each wait given 5 seconds.
            phone.WaitUntil(() => Showing(phone, "Perfect!"), 5);
            phone.WaitUntil(() => Showing(phone, "High Score!"), 5);
            phone.WaitUntil(() => Showing(phone, "Secret Roadblock!"), 5);

            // Achievements are read by level and id. The cheated-win test checks two of these same
            // ids and expects them unset.
            Assert.True(GameStateManager.GetAchievement(1, 9060));
            Assert.True(GameStateManager.GetAchievement(1, 9050));
            Assert.True(GameStateManager.GetAchievement(1, 9070));
        }

        [Fact]
        public void AHighScoreWithHitsTakenIsKeptThoughNotPerfect()
        {
            Phone.SeenAllMessages();
            WeakBoard();
            GameVars.cheatSingleJeeper = true;   // three weak Jeepers walk in: hits taken, nearly nothing to score
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);
            WaitForWin(phone);

            phone.WaitUntil(() => Showing(phone, "High Score!"), 10);

            Assert.True(GameStateManager.GetAchievement(1, 9050));
            Assert.False(GameStateManager.GetAchievement(1, 9060));
        }

        [Fact]
        public void ACheatedWinShowsTheStarsButKeepsNoAchievement()
        {
            Phone.SeenAllMessages();
            WeakBoard();
            // With this flag the stars still show (asserted below), but no achievement is stored.
            GameVars.cheating = true;
            var phone = Phone.ToMainMenu();
            phone.StartLevel(1);
            PlaceTower(phone, 468, 186);
            PlaceTower(phone, 468, 254);
            WaitForWin(phone);

            phone.WaitUntil(() => Showing(phone, "Perfect!"), 5);
            phone.WaitUntil(() => Showing(phone, "High Score!"), 5);

            Assert.False(GameStateManager.GetAchievement(1, 9060));
            Assert.False(GameStateManager.GetAchievement(1, 9050));
        }

        [Fact]
        public void WinningTheLastAllowedLevelLeadsToGameOver()
        {
            Phone.SeenAllMessages();
            WonLevels(4);   // the demo allows five levels
            GameVars.cheatSingleJeeper = true;
            // WeakBoard is not used here, so only the Jeepers are weakened and gamePurchased keeps
            // its fresh-install value.
            GameVars.cheatJeeperHealth = 0.001f;
            var phone = Phone.ToMainMenu();
            phone.StartLevel(5);
            PlaceTower(phone, 468, 186);
            PlaceTower(phone, 604, 254);
            WaitForWin(phone);

            phone.TapItem(1);   // OK

            // After the last allowed level, OK leads to the game-over layer instead of the win
            // menu.
            phone.LayerAs<GameOverLayer>();
            phone.TapItem(1);   // OK
            phone.LayerAs<MainMenuLayer>();
        }

        // Loss

        [Theory]
        [InlineData(1, typeof(GameLayer), true)]              // Retry
        [InlineData(2, typeof(LevelSelectionLayer), true)]    // Levels
        [InlineData(1, typeof(GameLayer), false)]             // ads off: offline too
        [InlineData(2, typeof(LevelSelectionLayer), false)]
        public void LosingShowsTheLoseMenuWhoseButtonsLeaveTheLevel(int button, Type next, bool adsOn)
        {
            Phone.SeenAllMessages();
            GameStateManager.isAppRated = true;
            GameVars.adsOn = adsOn;
            // Ads and connectivity are switched together, so the adsOn false cases also run with
            // no connection.
            Plugin.Connectivity.CrossConnectivity.SetConnectedForTests(adsOn);
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);   // nine Jeepers, eight hits, no towers

            WaitFor<LoseMenuLayer>(phone, 60);
            // A loss saves no score and unlocks no level.
            Assert.Empty(GameStateManager.gameScoresByLevel);
            Assert.Equal(1, GameStateManager.highestLevelAchieved);

            phone.TapItem(button);
            // Tapping a lose-menu button shows exactly one interstitial when ads are on, and none
            // when they are off.
            Assert.Equal(adsOn ? new[] { "interstitial" } : new string[0], Android.Gms.Ads.MobileAds.ShownAds);
            // The next layer may come only after the interstitial, so the test waits up to 3
            // seconds for it.
            phone.WaitUntil(() => next.IsInstanceOfType(phone.Layer), 3);
            Assert.NotSame(game, phone.Layer);
        }

        // Pause and hint

        [Fact]
        public void PauseHoldsTheGameStillUntilResume()
        {
            Phone.SeenAllMessages();
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);
            phone.Wait(2);
            // This counts the creatures still waiting to spawn, taken before the pause.
            int toSpawn = game.level.waves.Sum(wave => wave.creatureCount);

            phone.TapItem(2);   // pause (the top-right bar: hint 1, pause 2)
            var pause = phone.LayerAs<PauseMenuLayer>();
            // Tags 1, 2 and 3 are the pause menu's items, and all three must be on show.
            Assert.All(new[] { 1, 2, 3 }, tag => Assert.True(Phone.Shown(pause.menu.GetChildByTag(tag))));
            phone.Wait(60);
            // A minute of paused time spawns nothing.
            Assert.Equal(toSpawn, game.level.waves.Sum(wave => wave.creatureCount));
            phone.TapItem(1);   // Resume

            Assert.Same(game, phone.Layer);
            // No hit was taken during the pause. After Resume, a Jeeper reaches the base within 30
            // seconds.
            Assert.Equal("8", HitsLabel(phone, game).Text);
            phone.WaitUntil(() => HitsLabel(phone, game).Text == "7", 30);
        }

        [Fact]
        public void HintShowsTheLevelsHintAndOkReturnsToTheGame()
        {
            Phone.SeenAllMessages();
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);

            phone.TapItem(1);   // hint

            phone.LayerAs<HintMenuLayer>();
            // The hint layer shows the level's hint text as a label.
            Assert.True(Showing(phone, GameVars.levelHintText));
            Assert.StartsWith("Destroy all of the Jeepers!", GameVars.levelHintText);
            phone.TapItem(1);   // OK
            // OK returns to the same game layer, not a new one.
            Assert.Same(game, phone.Layer);
        }

        [Fact]
        public void FirstRunTrainingCardsShowWithTheirPointersAndOkResumes()
        {
            // SeenAllMessages is not called here, so the first-run training cards appear.
            var phone = Phone.ToMainMenu();
            var game = phone.StartLevel(1);
            var board = game.level.gameBoard;

            phone.Wait(1);
            // The first card points at the first tower spot on the board.
            AssertTrainingCard(game, TrainingMenuTypes.BasicTower, board.gameBoardObjects[board.m_lstTowerIndices[0]].pos);
            phone.Wait(5);
            Assert.Equal(9, game.level.waves.Sum(wave => wave.creatureCount));   // nothing spawns under the card
            // The card (tag 596) is removed once its OK item is tapped, and spawning resumes.
            phone.Tap(TrainingOK(game));
            Assert.Null(game.GetChildByTag(596));
            phone.Wait(2);
            Assert.True(game.level.waves.Sum(wave => wave.creatureCount) < 9);

            PlaceTower(phone, 468, 186);
            // Placing the first tower brings up the roadblock card, which points at the seventh
            // roadblock.
            AssertTrainingCard(game, TrainingMenuTypes.Roadblock, board.gameBoardObjects[board.roadblockIndices[6]].pos);
            phone.Tap(TrainingOK(game));
            Assert.Null(game.GetChildByTag(596));
            // After the second card, the training flag is cleared.
            Assert.False(GameStateManager.trainingFlag);
        }

        // Helpers

        // Levels 1..n won in order, as a player who got this far has them.
        static void WonLevels(int n)
        {
            for (int level = 1; level <= n; level++)
            {
                // The scores are added in level order, and the highest level is raised once per
                // level.
                GameStateManager.gameScoresByLevel.Add(new GameLevelScore("Level " + level, level - 1));
                GameStateManager.SetHighestLevelAchieved(level);
            }
        }

        // Jeepers and roadblocks that one shot destroys and that are worth next to nothing (the full game,
        // so that level 1 keeps these strengths).
        static void WeakBoard()
        {
            GameStateManager.gamePurchased = true;
            GameVars.cheatJeeperHealth = 0.001f;
            GameVars.cheatRoadblockStrength = 0.001f;
        }

        // Taps an empty tower spot, then the first tower on the menu that opens there.
        static void PlaceTower(Phone phone, float x, float y)
        {
            phone.Tap(x, y);
            // The wait gives the tower menu time to open before its items are searched.
            phone.Wait(0.3f);
            // The first item that carries TowerInfo and is both enabled and on show is chosen.
            // First throws if the menu offers no such tower.
            phone.Tap(phone.All<CCMenuItem>().First(item => item.UserData is TowerInfo && item.Enabled && Phone.Shown(item)));
            phone.Wait(0.1f);
        }

        // Plays on until the score board shows; returns the money the level ended with, as its label shows it.
        static int WaitForWin(Phone phone)
        {
            // The money label is found by its fixed position while the game layer still runs. The
            // same label object is read after the score board opens.
            var money = phone.All<CCLabel>().Single(label => label.Position.Equals(new CCPoint(75, 460)));
            WaitFor<ScoreBoardLayer>(phone, 150);
            return int.Parse(money.Text);
        }

        static void WaitFor<T>(Phone phone, float seconds) where T : CCNode
        {
            phone.WaitUntil(() => phone.Layer is T, seconds);
            phone.LayerAs<T>();
        }

        /// <summary>
        /// The hits label sits exactly on the level's home-base location.
        /// </summary>
        static CCLabel HitsLabel(Phone phone, GameLayer game) =>
            phone.All<CCLabel>().Single(label => label.Position.Equals(game.level.homeBaseLocation));

        /// <summary>
        /// Returns null when no label has this text. ScoreValue then throws when it reads
        /// name.Position.
        /// </summary>
        static CCLabel Label(Phone phone, string text) => phone.All<CCLabel>().FirstOrDefault(label => label.Text == text);

        static bool Showing(Phone phone, string text) => phone.All<CCLabel>().Any(label => label.Text == text && Phone.Shown(label));

        // The value shown beside a score-board line.
        static double ScoreValue(Phone phone, string line)
        {
            var name = Label(phone, line);
            // The value is the only other label on the same row as the line's name. Single throws
            // if there is no such label or more than one.
            return double.Parse(phone.All<CCLabel>().Single(label => label != name && label.Position.Y == name.Position.Y).Text);
        }

        static void AssertTrainingCard(GameLayer game, TrainingMenuTypes card, CCPoint pointer)
        {
            Assert.True(Phone.Shown(game.GetChildByTag(596)));
            // The OK item's UserData holds the card type as an int. This is how the test tells the
            // basic-tower card from the roadblock card.
            Assert.Equal((int)card, TrainingOK(game).UserData);
            Assert.True(Phone.Shown(game.GetChildByTag(595)));
            // The pointer (tag 595) must sit exactly on the board object the card refers to.
            Assert.Equal(pointer, game.GetChildByTag(595).Position);
        }

        /// <summary>
        /// Single throws unless the card holds exactly one menu item.
        /// </summary>
        static CCMenuItem TrainingOK(GameLayer game) => game.GetChildByTag(596).Children.OfType<CCMenuItem>().Single();
    }
}
