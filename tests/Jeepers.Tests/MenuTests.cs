using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Xunit;

namespace Jeepers.Tests
{
    // The screens reached from the main menu: Play, difficulty, level selection, sound, leaderboard,
    // how to play, the story and cheat codes.
    public class MenuTests
    {
        // The main menu's small buttons, by the tag of the menu each sits in (MainMenuLayer:252-261).
        const int SoundButton = 510, LeaderboardButton = 410, HowToPlayButton = 210, StoryButton = 310, CheatButton = 610;
        /// <summary>
        /// Play is tapped directly as an item tag. The constants above are tags of menus, and
        /// TapMainMenu taps the first child of each.
        /// </summary>
        const int PlayItem = 100;
        /// <summary>
        /// Item tags of the page arrows, used both on level selection and on the leaderboard.
        /// </summary>
        const int LeftArrow = 110, RightArrow = 120;

        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// Parallelization is off for the assembly, so no other test touches these statics
        /// meanwhile.
        /// </summary>
        public MenuTests()
        {
            Phone.FreshInstall();
            GameStateManager.isAppRated = true;  // no rating prompt on Play
        }

        // Job 1: Play

        [Fact]
        public void PlayOnlineOpensTheDifficultyMenu()
        {
            var phone = Phone.ToMainMenu();
            phone.TapItem(PlayItem);
            phone.LayerAs<DifficultySelectionMenuLayer>();
        }

        [Fact]
        public void PlayOfflineShowsNoInternetWhoseOkReturnsToTheMainMenu()
        {
            // Set after the constructor has turned connectivity on and before start-up, so the
            // main menu sees the phone as offline.
            Plugin.Connectivity.CrossConnectivity.SetConnectedForTests(false);
            var phone = Phone.ToMainMenu();
            phone.TapItem(PlayItem);
            phone.LayerAs<NoAdsAvailableMenuLayer>();
            phone.TapItem((int)StandardMenuLayer.MenuButtonIDs.OK);
            phone.LayerAs<MainMenuLayer>();
        }

        [Fact]
        public void PlayWithAdsOffOpensTheDifficultyMenuEvenOffline()
        {
            // Both switches are needed. With ads off, being offline no longer leads to the
            // no-internet screen of the test above.
            GameVars.adsOn = false;
            Plugin.Connectivity.CrossConnectivity.SetConnectedForTests(false);
            var phone = Phone.ToMainMenu();
            phone.TapItem(PlayItem);
            phone.LayerAs<DifficultySelectionMenuLayer>();
        }

        // Every pack lays its main menu's buttons apart (outside the Worlds pack the cheat-code button had no place of its own).
        [Theory]
        [InlineData("JeepersWorlds")]
        [InlineData("JeepersChristmas")]
        [InlineData("JeepersHalloween")]
        [InlineData("JeepersStandard")]   // any other pack
        public void EveryPacksMainMenuButtonsStandApart(string pack)
        {
            // Set before ToMainMenu so the main menu is laid out for this pack.
            GameVars.gamePack = pack;
            var phone = Phone.ToMainMenu();
            Assert.True(Phone.Shown(phone.LayerAs<MainMenuLayer>().GetChildByTag(CheatButton)));

            // World-space boxes of every visible menu item in the running scene, so that items in
            // different menus or under moved parents are compared in the same coordinates.
            var boxes = phone.All<CCMenuItem>().Where(Phone.Shown).Select(item => item.BoundingBoxTransformedToWorld).ToList();
            // Each unordered pair is checked once because j starts past i; 6 visible items give 15
            // checks.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // IntersetsRect takes both rectangles by ref, hence the two locals.
                    CCRect a = boxes[i], b = boxes[j];
                    Assert.False(CCRect.IntersetsRect(ref a, ref b), $"{a} overlaps {b}");
                }
        }

        // Job 2: difficulty

        [Theory]
        [InlineData(1, 0.75f, 0.03125f)]   // Easy
        [InlineData(2, 1.5f, 0.046875f)]   // Medium
        [InlineData(3, 2.25f, 0.0625f)]    // Hard
        public void DifficultySetsTheHardnessTheNextLevelsJeepersShow(int button, float start, float step)
        {
            // Zeroed so the asserts show that the difficulty tap wrote these values, rather than
            // start-up leaving them.
            GameVars.levelHardnessStart = 0f;
            GameVars.levelHardnessIncrementor = 0f;
            var phone = Phone.ToMainMenu();
            phone.TapItem(PlayItem);
            // Items 1, 2 and 3 of the difficulty menu are Easy, Medium and Hard.
            phone.TapItem(button);

            Assert.Equal(start, GameVars.levelHardnessStart);
            Assert.Equal(step, GameVars.levelHardnessIncrementor);
            phone.LayerAs<LevelSelectionLayer>();

            // Worked for Easy: base speed x (0.75 + 0.03125 x 1) = base speed x 0.78125, compared
            // to three decimal places.
            var game = StartLevelOne(phone);
            // Level 1's first wave: MR_B_ADV_YELLOW at speed x (start + step x level).
            Assert.Equal(new JeeperManager("MR_B_ADV_YELLOW").speed * (start + step), game.level.waves[0].m_fSpeed, 3);
        }

        // Every screen's home icon leads back to the main menu.
        [Theory]
        [InlineData(PlayItem, 0, typeof(DifficultySelectionMenuLayer))]
        [InlineData(PlayItem, 1, typeof(LevelSelectionLayer))]
        [InlineData(SoundButton, 0, typeof(SoundCheckMenuLayer))]
        [InlineData(LeaderboardButton, 0, typeof(LeaderBoardLayer))]
        [InlineData(HowToPlayButton, 0, typeof(HowToPlayLayer))]
        [InlineData(CheatButton, 0, typeof(CheatCodeMenuLayer))]
        public void HomeIconReturnsToTheMainMenu(int button, int thenItem, System.Type screen)
        {
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, button);
            // A thenItem of 0 means no second tap. PlayItem followed by 1 taps Easy to reach level
            // selection.
            if (thenItem != 0)
                phone.TapItem(thenItem);
            // IsType requires the exact layer type, not a subclass.
            Assert.IsType(screen, phone.Layer);

            // TapHome looks in the running scene only, so it finds the home icon of whichever
            // screen is showing.
            TapHome(phone);
            phone.LayerAs<MainMenuLayer>();
        }

        // Job 3: level selection

        [Fact]
        public void LevelSelectionPagesThroughFourStagesWithLocksAndStars()
        {
            // Level 5 reached, so tiles 1 to 5 are open and tiles 6 to 16 locked.
            GameStateManager.highestLevelAchieved = 5;
            GameStateManager.achievements.Add(new Achievement(true, false, true));   // level 1: high score, secret
            // Levels 2 to 4 earn no stars. The list is read in level order, so these entries put
            // the next one at level 5.
            GameStateManager.achievements.AddRange(new[] { new Achievement(false, false, false), new Achievement(false, false, false), new Achievement(false, false, false) });
            GameStateManager.achievements.Add(new Achievement(false, true, false));  // level 5: perfect
            var phone = ToLevelSelection();

            // Page one holds tiles 1 to 4.
            Assert.Equal(new[] { 1, 2, 3, 4 }, ShownTiles(phone).Select(t => t.Tag));
            // Tile 1 is first on its page, so its star tags need no offset: 9050 for high score
            // and 9070 for secret.
            Assert.Equal(new[] { 9050, 9070 }, FilledStars(Tile(phone, 1)));

            phone.TapItem(RightArrow);
            Assert.Equal(new[] { 5, 6, 7, 8 }, ShownTiles(phone).Select(t => t.Tag));
            // Tile 5 is first on page two and shows only the perfect star.
            Assert.Equal(new[] { 9060 }, FilledStars(Tile(phone, 5)));
            Assert.Empty(FilledStars(Tile(phone, 6)));

            phone.Tap(Tile(phone, 6));  // locked
            phone.LayerAs<LevelSelectionLayer>();

            // From page two, two taps reach page four and the third finds no further page.
            phone.TapItem(RightArrow);
            phone.TapItem(RightArrow);
            phone.TapItem(RightArrow);  // no fifth page
            Assert.Equal(new[] { 13, 14, 15, 16 }, ShownTiles(phone).Select(t => t.Tag));
            // Two left taps from page four land back on page two.
            phone.TapItem(LeftArrow);
            phone.TapItem(LeftArrow);
            Assert.Equal(new[] { 5, 6, 7, 8 }, ShownTiles(phone).Select(t => t.Tag));

            // An open tile leads to the stage cut-scene. A tap at the centre of the 800x480 view
            // skips it, and 0.1 s gives six frames for the game layer to take over.
            phone.Tap(Tile(phone, 5));
            phone.LayerAs<StageStartWithEndingBoss>();
            phone.Tap(400, 240);
            phone.Wait(0.1f);
            phone.LayerAs<GameLayer>();
            Assert.Equal(5, GameVars.currentLevel);
        }

        /// <summary>
        /// The last open tile is the smaller of achieved and allowed, up to 16. So (3,5) gives 3,
        /// (16,5) gives 5 and (17,16) gives 16.
        /// </summary>
        [Theory]
        [InlineData(3, 5, 3)]    // not yet reached
        [InlineData(16, 5, 5)]   // not bought: the demo stops at level 5
        [InlineData(17, 16, 16)] // everything open
        public void LevelsAboveTheAchievedOrAllowedLevelAreLocked(int achieved, int allowed, int lastOpen)
        {
            GameStateManager.highestLevelAchieved = achieved;
            GameStateManager.highestLevelAllowed = allowed;
            var phone = ToLevelSelection();

            var open = new List<int>();
            // Four pages of four tiles cover all 16 levels. The right tap after the last page
            // finds no fifth page and changes nothing.
            for (int page = 0; page < 4; page++)
            {
                open.AddRange(ShownTiles(phone).Where(t => t.Enabled).Select(t => t.Tag));
                phone.TapItem(RightArrow);
            }
            // Range also checks order, which holds because pages are read left to right and each
            // page's tiles are sorted by tag.
            Assert.Equal(Enumerable.Range(1, lastOpen), open);
        }

        // Job 4: sound

        [Theory]
        [InlineData(1, 0, true, true, "home_screen_music")]   // from silence, Sound/Music On starts the music
        [InlineData(0, 1, false, false, null)]                // Sound/Music Off stops it
        [InlineData(0, 2, true, false, null)]                 // Sound Only stops it
        [InlineData(1, 3, false, true, "home_screen_music")]  // Music Only (re)starts it
        public void SoundChoiceSetsSoundAndMusicAndReturnsToTheMainMenu(int startUpChoice, int choice, bool soundOn, bool musicOn, string music)
        {
            // The start-up choice sets what the menu choice changes from: index 0 is Sound/Music
            // On and 1 is Sound/Music Off. The choice indices 2 and 3 below are Sound Only and
            // Music Only.
            var phone = ToMainMenu(startUpChoice);
            TapMainMenu(phone, SoundButton);
            // Sound choices are found by child index in the menu, not by tag.
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children[choice]);

            phone.LayerAs<MainMenuLayer>();
            Assert.Equal(soundOn, GameStateManager.isSoundOn);
            Assert.Equal(musicOn, GameStateManager.isMusicOn);
            // Null means no background music is playing.
            Assert.Equal(music, CCAudioEngine.CurrentBackgroundMusic);
        }

        // Job 5: leaderboard

        [Fact]
        public void LeaderboardShowsOnePagePerLevelPagedByTheArrows()
        {
            // Level 5 is added before level 1, yet level 1 shows first, so pages follow level
            // number rather than list order.
            var level5 = new GameLevelScore("Water World - Level 5", 5);
            level5.scoreData.Add(new ScoreData(5, false, 700, 0, "Player 1"));
            var level1 = new GameLevelScore("Bug World - Level 1", 1);
            level1.scoreData.Add(new ScoreData(1, true, 1200, 0, "Player 1"));
            GameStateManager.gameScoresByLevel.AddRange(new[] { level5, level1 });
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, LeaderboardButton);

            Assert.Contains("\"Bug World - Level 1\"", ShownTexts(phone));
            // A score line is the name, three spaces, the score, two spaces, then PERFECT! or NOT
            // PERFECT. according to the ScoreData flag.
            Assert.Contains("Player 1   1200  (PERFECT!)", ShownTexts(phone));
            phone.TapItem(RightArrow);
            Assert.Contains("\"Water World - Level 5\"", ShownTexts(phone));
            Assert.Contains("Player 1   700  (NOT PERFECT.)", ShownTexts(phone));
            // Only one level's page is on show at a time.
            Assert.DoesNotContain("\"Bug World - Level 1\"", ShownTexts(phone));
            phone.TapItem(LeftArrow);
            Assert.Contains("\"Bug World - Level 1\"", ShownTexts(phone));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]   // the score list not loaded
        public void LeaderboardWithoutScoresSaysNoScoresAndItsArrowsDoNothing(bool noList)
        {
            var phone = Phone.ToMainMenu();
            // Nulled after start-up has read the save, and before the leaderboard is built from
            // it.
            if (noList)
                GameStateManager.gameScoresByLevel = null;
            TapMainMenu(phone, LeaderboardButton);
            Assert.Contains("No Scores", ShownTexts(phone));

            // With nothing to page through, the arrows leave the screen and its text as they were.
            phone.TapItem(RightArrow);
            phone.TapItem(LeftArrow);
            phone.LayerAs<LeaderBoardLayer>();
            Assert.Contains("No Scores", ShownTexts(phone));
        }

        // Job 6: the story (how to play: HomeIconReturnsToTheMainMenu)

        [Fact]
        public void TheStoryPageWorksThoughItsButtonIsHiddenInTheWorldsPack()
        {
            var phone = Phone.ToMainMenu();
            var mainMenu = phone.LayerAs<MainMenuLayer>();
            // With the pack FreshInstall leaves, the story menu is built but not visible.
            Assert.False(Phone.Shown(mainMenu.GetChildByTag(StoryButton)));

            mainMenu.ActionTheStory(null);  // no tap reaches it in this pack
            phone.LayerAs<TheStoryLayer>();
            TapHome(phone);
            phone.LayerAs<MainMenuLayer>();
        }

        // Job 7: cheat codes

        [Fact]
        public void CheatCodeGivesItsEffectToTheNextLevelOnly()
        {
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, CheatButton);
            // 83412 is the More Money code from the theory below.
            Dial(phone, "83412");

            phone.LayerAs<InGameMessageLayer>();
            Assert.Contains("More Money Cheat!", ShownTexts(phone));
            Assert.Contains("Sweet!  More money means more towers and more options!!!", ShownTexts(phone));
            phone.TapItem((int)StandardMenuLayer.MenuButtonIDs.OK);
            phone.LayerAs<CheatCodeMenuLayer>();
            // After OK the spinners are back at zero, ready for a new code.
            Assert.Equal("00000", string.Concat(SpinnerDigits(phone)));

            TapHome(phone);
            // Level 1 starts with 1500 and the cheat adds 5000, making 6500.
            Assert.Equal(1500 + 5000, phone.StartLevel(1).level.initialMoney);
            phone.Tap(777, 450);  // pause
            phone.LayerAs<PauseMenuLayer>();
            phone.TapItem(2);     // retry: the level is generated again
            // The regenerated level is back to 1500, so the cheat lasted for one level only.
            Assert.Equal(1500, phone.LayerAs<GameLayer>().level.initialMoney);
        }

        [Fact]
        public void SpinnerCountsUpToNineThenBackToZero()
        {
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, CheatButton);
            // The middle spinner, so that zeros on both sides show that a tap moves one digit
            // only.
            var spinner = Spinners(phone)[2];

            for (int tap = 0; tap < 9; tap++)
                phone.Tap(spinner);
            Assert.Equal(new[] { "0", "0", "9", "0", "0" }, SpinnerDigits(phone));
            // The tenth tap wraps 9 back to 0.
            phone.Tap(spinner);
            Assert.Equal(new[] { "0", "0", "0", "0", "0" }, SpinnerDigits(phone));
        }

        [Theory]
        [InlineData("83412", 5000, 1f, false, 1f, 1f, false, "More Money Cheat!")]
        [InlineData("42335", 0, 0.125f, false, 1f, 1f, false, "Weak Jeepers! Cheat!")]
        [InlineData("10877", 0, 1f, true, 1f, 1f, false, "Tower-Up Cheat!")]
        [InlineData("54223", 0, 1f, false, 0.25f, 1f, false, "Weak Roadblocks Cheat!")]
        [InlineData("34971", 0, 1f, false, 1f, 4f, false, "Speedy Jeeps Cheat!")]
        [InlineData("10094", 0, 1f, false, 1f, 1f, true, "Lonely Jeeps Cheat!")]
        [InlineData("97623", 50000, 0.125f, true, 0.25f, 4f, true, "Game Winner Cheat!")]
        public void EachKnownCheatCodeSetsItsEffectAndShowsItsMessage(string code, int money, float jeeperHealth, bool towerUp,
            float roadblockStrength, float fastJeepers, bool singleJeeper, string title)
        {
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, CheatButton);
            Dial(phone, code);

            // Game Winner sets every effect at once. Each other code sets one field and leaves the
            // rest neutral: 0 money, factors of 1 and flags off.
            Assert.True(GameVars.cheating);
            Assert.Equal(money, GameVars.cheatMoney);
            Assert.Equal(jeeperHealth, GameVars.cheatJeeperHealth);
            Assert.Equal(towerUp, GameVars.cheatTowerUP);
            Assert.Equal(roadblockStrength, GameVars.cheatRoadblockStrength);
            Assert.Equal(fastJeepers, GameVars.cheatFastJeepers);
            Assert.Equal(singleJeeper, GameVars.cheatSingleJeeper);
            phone.LayerAs<InGameMessageLayer>();
            Assert.Contains(title, ShownTexts(phone));
            // Last() takes the most recent effect, since the spinner taps before it may play
            // sounds of their own.
            Assert.Equal(GameVars.bigAchievementSound, CCAudioEngine.PlayedEffects.Last());
        }

        [Fact]
        public void UnknownCheatCodePlaysTheTauntAndChangesNothing()
        {
            var phone = Phone.ToMainMenu();
            TapMainMenu(phone, CheatButton);
            // 12345 matches none of the seven known codes.
            Dial(phone, "12345");

            phone.LayerAs<CheatCodeMenuLayer>();
            Assert.Equal(GameVars.jeeperTauntEndGameBossSound, CCAudioEngine.PlayedEffects.Last());
            Assert.False(GameVars.cheating);
            TapHome(phone);
            // No cheat money, so level 1 starts at the plain 1500.
            Assert.Equal(1500, phone.StartLevel(1).level.initialMoney);
        }

        // Helpers

        // Runs the game's static initializers again (invoking a type initializer through reflection does not on this runtime).
        // A new player's way in, with one of the four start-up sound choices.
        static Phone ToMainMenu(int soundChoice)
        {
            // Same way in as Phone.ToMainMenu, but with a chosen entry of the sound menu, then two
            // centre taps past the splash screens.
            var phone = Phone.Start();
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children[soundChoice]);
            phone.Tap(400, 240);
            phone.Tap(400, 240);
            phone.LayerAs<MainMenuLayer>();
            return phone;
        }

        static void TapMainMenu(Phone phone, int button)
        {
            // Play is a tagged item in its own right. Every other main-menu button is a menu with
            // this tag, whose first child is the item to tap.
            if (button == PlayItem)
                phone.TapItem(PlayItem);
            else
                phone.Tap(phone.LayerAs<MainMenuLayer>().GetChildByTag(button).Children.First());
        }

        /// <summary>
        /// Looks only in the running scene and skips hidden menus, taking the first visible menu
        /// tagged 310.
        /// </summary>
        static void TapHome(Phone phone) =>
            phone.Tap(phone.All<CCMenu>().First(menu => menu.Tag == 310 && Phone.Shown(menu)).Children.First());

        static Phone ToLevelSelection()
        {
            var phone = Phone.ToMainMenu();
            phone.TapItem(PlayItem);
            // Difficulty decides which hardness values are set, but level selection behaves the
            // same for each.
            phone.TapItem(1);  // Easy
            phone.LayerAs<LevelSelectionLayer>();
            return phone;
        }

        static GameLayer StartLevelOne(Phone phone)
        {
            // Tile 1 is on the first page, so no arrow taps are needed.
            phone.Tap(Tile(phone, 1));
            phone.Tap(400, 240);  // skip the cut-scene
            // Six 60 fps frames for the game layer to replace the cut-scene.
            phone.Wait(0.1f);
            return phone.LayerAs<GameLayer>();
        }

        // The level tiles of the stage page on show.
        static List<CCMenuItem> ShownTiles(Phone phone) =>
            phone.All<CCMenuItemImage>().Where(item => item.Tag >= 1 && item.Tag <= 16 && item.Parent.Parent is Jeepers.Layers.NormalSelectionMenu)
                .Cast<CCMenuItem>().OrderBy(item => item.Tag).ToList();

        /// <summary>
        /// Single throws unless the level is on the page showing, so callers page to it first.
        /// </summary>
        static CCMenuItem Tile(Phone phone, int level) => ShownTiles(phone).Single(item => item.Tag == level);

        // The kinds of filled star on a tile: 9050 high score, 9060 perfect, 9070 secret (tagged kind + place on the page).
        static int[] FilledStars(CCMenuItem tile) =>
            tile.Children.Where(star => star.Tag >= 9050).Select(star => star.Tag - (tile.Tag - 1) % 4).OrderBy(kind => kind).ToArray();

        /// <summary>
        /// Labels hidden directly or through a parent are left out.
        /// </summary>
        static List<string> ShownTexts(Phone phone) => phone.All<CCLabel>().Where(Phone.Shown).Select(label => label.Text).ToList();

        // The five spinner buttons, left to right.
        static List<CCMenuItem> Spinners(Phone phone) =>
            phone.All<CCMenuItem>().Where(item => item.UserData is int).OrderBy(item => (int)item.UserData).ToList();

        /// <summary>
        /// The digit labels are siblings of the spinner buttons and are read left to right by their
        /// X position.
        /// </summary>
        static List<string> SpinnerDigits(Phone phone) =>
            Spinners(phone)[0].Parent.Children.OfType<CCLabel>().OrderBy(label => label.PositionX).Select(label => label.Text).ToList();

        // Dials the code on the spinners, then taps OK.
        static void Dial(Phone phone, string code)
        {
            // Read once. Ordering by UserData maps code position i to spinner i.
            var spinners = Spinners(phone);
            // Each digit is tapped as many times as its value, from 0: 83412 gives 8, 3, 4, 1 and
            // 2 taps. This assumes every spinner starts at 0.
            for (int i = 0; i < code.Length; i++)
                for (int taps = code[i] - '0'; taps > 0; taps--)
                    phone.Tap(spinners[i]);
            // OK makes the menu check the dialled code.
            phone.TapItem((int)StandardMenuLayer.MenuButtonIDs.OK);
        }
    }
}
