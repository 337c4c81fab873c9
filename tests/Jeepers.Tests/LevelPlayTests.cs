/*
 * Drives whole levels through the Phone test driver and checks the level start, waves, the tower
 * menu and prices, and tower aiming and firing. The constructor resets the install and marks all
 * messages seen; xUnit builds a new instance for each test, so every test starts from that state.
 * Play goes from the main menu into a level and stores the GameLayer in game. The helpers then map
 * board indices to pixels, find labels and menu items by position or tag, and step time one 60 Hz
 * frame at a time. The other parts of this partial class reuse these fields and helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Xunit;

namespace Jeepers.Tests
{
    // Playing a level (Worlds pack, Easy): the start, waves, towers, shooting; roadblocks and power-ups
    // are in LevelPlayBlocks.cs and LevelPlayPowerUps.cs.
    public partial class LevelPlayTests
    {
        // Where the GameLayer puts its labels (Classes/GameLayer.cs:256-259).
        static readonly CCPoint MoneyAt = new CCPoint(75, 460), ScoreAt = new CCPoint(380, 465), WaveAt = new CCPoint(380, 440);

        // Level 1's path, roadblocks and tower spots (LevelEngine.cs:32-58).
        static readonly int[] LevelOnePath = { 1, 2, 3, 4, 15, 26, 25, 24, 35, 46, 47, 48, 49, 60, 61, 62, 51, 52, 53, 42, 31 };
        /// <summary>
        /// The tiles where level 1's roadblocks stand, compared sorted against the creatures the
        /// level creates.
        /// </summary>
        static readonly int[] LevelOneRoadblocks = { 5, 6, 7, 16, 17, 37, 38, 36, 39, 28, 50 };

        /// <summary>
        /// Both fields are set by Play, or by the first test's own navigation, before any helper
        /// that reads them is called.
        /// </summary>
        Phone phone;
        GameLayer game;

        /// <summary>
        /// xUnit runs this before each test, because each test gets its own instance.
        /// </summary>
        public LevelPlayTests()
        {
            Phone.FreshInstall();
            Phone.SeenAllMessages();
        }

        // Job 1: a tap on an unlocked level shows the stage cut-scene, then the level.

        [Fact]
        public void ALevelTileShowsTheCutSceneThenTheLevelWithItsBoardAndCounters()
        {
            phone = Phone.ToMainMenu();
            // The numbers are item tags on each menu: the Play button, the Easy difficulty, then
            // the level-1 tile.
            phone.TapItem(100);  // Play
            phone.TapItem(1);    // Easy
            phone.TapItem(1);    // level 1
            phone.LayerAs<StageStartWithEndingBoss>();
            // The cut-scene is still up at 9.9 s and gone by 10.1 s, which brackets a ten-second
            // scene.
            phone.Wait(9.9f);
            phone.LayerAs<StageStartWithEndingBoss>();
            phone.Wait(0.2f);
            game = phone.LayerAs<GameLayer>();

            Assert.Equal(1, GameVars.currentLevel);
            // Each level-1 roadblock tile holds exactly one creature, and the game starts with no
            // other creatures.
            Assert.Equal(LevelOneRoadblocks.OrderBy(t => t), game.gameCreatures.Select(c => c.m_iStationaryGameBoardIndex).OrderBy(t => t));
            Assert.All(game.gameCreatures, block => AssertNear(Tile(block.m_iStationaryGameBoardIndex), block.creature.Position, 0));
            // Each path tile is drawn as a sprite at ZOrder 10, centred on the tile.
            Assert.All(LevelOnePath, tile => Assert.Contains(game.Children, node => node is CCSprite && node.ZOrder == 10 && Near(node.Position, Tile(tile), 0)));
            // The portal is the only child at ZOrder 100, and it sits on the path's first tile.
            var portal = game.Children.Single(node => node.ZOrder == 100);
            AssertNear(Tile(1), portal.Position, 0);
            float turned = portal.Rotation;
            phone.Wait(0.5f);
            // The portal's rotation changes within half a second, so it is animated.
            Assert.NotEqual(turned, portal.Rotation);
            // A sprite sits 32 px above the home-base tile, which is the path's last tile, 31.
            Assert.Contains(game.Children, node => node is CCSprite && Near(node.Position, new CCPoint(Tile(31).X, Tile(31).Y + 32), 0));
            // Level 1 allows 8 hits, shown on the home-base tile.
            Assert.Equal("8", LabelAt(Tile(31)));
            Assert.Equal("1500", LabelAt(MoneyAt));
            Assert.Equal("0", LabelAt(ScoreAt));
            Assert.Equal("Wave 1/3", LabelAt(WaveAt));
        }

        // Every pack's levels keep their tower spots off the Jeepers' path (Christmas level 3 had level 12's spots as well).
        [Fact]
        public void NoLevelOfAnyPackPutsATowerSpotOnThePath()
        {
            // Marking the game purchased lets every level of every pack be generated.
            GameStateManager.gamePurchased = true;
            foreach (var pack in new[] { "JeepersWorlds", "JeepersChristmas", "JeepersHalloween" })
            {
                GameVars.gamePack = pack;
                for (int level = 1; level <= 16; level++)
                {
                    // GenerateLevel builds the board directly with the default money, without
                    // going through any menus.
                    var board = new LevelEngine().GenerateLevel(level, GameVars.moneyDefault).gameBoard;
                    Assert.All(board.m_lstTowerIndices, spot => Assert.DoesNotContain(spot, board.creaturePathIndices));
                }
            }
        }

        // Job 2: Jeepers come out of the portal one by one and walk the path; the wave label follows.

        [Fact]
        public void JeepersLeaveThePortalOneByOneWalkThePathAndTheWaveLabelAdvances()
        {
            Play(1);
            var firstWave = game.level.waves[0].m_sCreaturePList;
            var secondWave = game.level.waves[1].m_sCreaturePList;
            var seen = new List<(Creature jeeper, string wave)>();
            var path = LevelOnePath.Select(Tile).ToArray();
            int tilesReached = 0;
            string labelWhenWaveTwoBegan = null;

            // Runs 12 seconds at 60 frames a second, checking the game after every frame.
            for (int frame = 0; frame < 12 * 60; frame++)
            {
                phone.Wait(1f / 60f);
                var jeepers = Jeepers().ToList();
                // At most one new Jeeper may appear in any frame, which makes them arrive one by
                // one.
                Assert.InRange(jeepers.Count - seen.Count, 0, 1);
                if (jeepers.Count > seen.Count)
                {
                    // This relies on gameCreatures adding each new Jeeper at the end.
                    var newcomer = jeepers.Last();
                    AssertNear(Tile(1), newcomer.creature.Position, 2);
                    seen.Add((newcomer, LabelAt(WaveAt)));
                }
                if (seen.Count > 0)
                {
                    var first = seen[0].jeeper.creature.Position;
                    // The first Jeeper must stay within 25 px of the line through the tile
                    // centres.
                    Assert.True(DistanceToPath(first, path) < 25, "off the path at " + first);
                    // Path tiles are counted only in order, so tilesReached shows how far along
                    // the path the first Jeeper got.
                    if (tilesReached < path.Length && Near(first, path[tilesReached], 25))
                        tilesReached++;
                }
                // With three Jeepers in wave one, the fourth is the first of wave two, and the
                // label saved at its arrival is the one to check.
                if (labelWhenWaveTwoBegan == null && seen.Count > 3)
                    labelWhenWaveTwoBegan = seen[3].wave;
            }

            Assert.True(tilesReached >= 8, "reached " + tilesReached + " tiles");
            Assert.All(seen.Take(3), s => Assert.Equal(firstWave, s.jeeper.creatureName));
            Assert.All(seen.Take(3), s => Assert.Equal("Wave 1/3", s.wave));
            Assert.Equal(secondWave, seen[3].jeeper.creatureName);
            Assert.Equal("Wave 2/3", labelWhenWaveTwoBegan);
        }

        [Fact]
        public void TheWaveLabelWaitsTheLevelsWaveDelayAfterTheLastJeeperOfAWave()
        {
            Play(1);
            Assert.True(WaitUntil(() => Jeepers().Count() == 3, 5));
            // Waiting 1.1 s short of the wave delay and then 1.2 s more brackets the switch to
            // wave 2 at the delay's end, with 0.1 s to spare.
            phone.Wait(game.level.waveDelay - 1.1f);
            Assert.Equal("Wave 1/3", LabelAt(WaveAt));
            phone.Wait(1.2f);
            Assert.Equal("Wave 2/3", LabelAt(WaveAt));
        }

        // Job 3: the tower menu, buying, upgrading and selling.

        [Fact]
        public void ATowerSpotOffersTheLevelsTowersAtTheirPricesAndChoosingOnePaysForIt()
        {
            GameStateManager.highestLevelAchieved = 3;
            Play(3);  // Alley Cat, the Griffin and the glue gun; 1000 to spend

            TapTile(17);
            phone.Wait(0.3f);
            // Prices show negated on the menu, in the level's tower order.
            Assert.Equal(new[] { "-500", "-800", "-300" }, TowerMenu().Select(TextOn));
            Assert.All(TowerMenu(), item => Assert.True(item.Enabled));
            phone.Tap(TowerMenu()[0]);
            Assert.Equal("500", LabelAt(MoneyAt));
            AssertNear(Tile(17), game.gameTowers.Single().towerSprite.Position, 0);
            Assert.False(Phone.Shown(game.towerMenu));

            TapTile(18);
            phone.Wait(0.3f);
            // With 500 left, only the 800 Griffin is disabled.
            Assert.Equal(new[] { true, false, true }, TowerMenu().Select(item => item.Enabled));
            phone.Tap(TowerMenu()[1]);  // the Griffin, too dear
            Assert.Equal("500", LabelAt(MoneyAt));
            Assert.Single(game.gameTowers);
        }

        [Fact]
        public void UpgradingPaysTheNextTiersPriceAndSellingRefundsTheCurrentTiers()
        {
            // The start is 1500 + 1520 = 3020, so the 500 tower leaves 2520.
            GameVars.cheatMoney = 1520;
            Play(1);
            PlaceTower(18);
            Assert.Equal("2520", LabelAt(MoneyAt));

            TapTile(18);
            Assert.Equal("-1520", TextOn(Upgrade()));
            Assert.Equal("+500", TextOn(Sell()));
            // The 1520 upgrade leaves 1000.
            phone.Tap(Upgrade());
            Assert.Equal("1000", LabelAt(MoneyAt));
            Assert.Equal(1, game.gameTowers.Single().upgradeIndex);

            TapTile(18);
            Assert.Equal("-2100", TextOn(Upgrade()));
            phone.Tap(Upgrade());  // not enough money: nothing happens
            Assert.Equal("1000", LabelAt(MoneyAt));
            // Selling refunds 1520, the price of the tier the tower reached, not the first tier's
            // 500.
            phone.Tap(Sell());
            Assert.Equal("2520", LabelAt(MoneyAt));
            Assert.True(game.gameTowers.Single().isTowerSold);

            TapTile(18);  // the spot is free again
            phone.Wait(0.3f);
            Assert.True(Phone.Shown(game.towerMenu));
        }

        [Fact]
        public void AnOpenTowerMenuClosesItselfAfterFourSeconds()
        {
            Play(1);
            TapTile(18);
            // The menu is still open at 2.9 s and closed by 4.5 s.
            phone.Wait(2.9f);
            Assert.True(Phone.Shown(game.towerMenu));
            phone.Wait(1.6f);
            Assert.False(Phone.Shown(game.towerMenu));

            TapTile(18);  // the next tap opens it again
            phone.Wait(0.3f);
            Assert.True(Phone.Shown(game.towerMenu));
        }

        [Theory]
        [InlineData("AlleyCat", 500, 1520, 2100)]     // bullet strength / 0.05 × tier
        [InlineData("GlueGunBasic", 300, 400, 600)]   // the glue gun keeps its listed prices
        public void TowerPricesComeFromBulletStrengthAndTierExceptTheGlueGuns(string tower, int first, int second, int third)
        {
            // GetTowerWithUpgrades lists a tower's three tiers, each with its price.
            Assert.Equal(new[] { first, second, third }, TowerManager.GetTowerWithUpgrades(tower).Select(tier => tier.price));
        }

        // Job 4: towers turn to the nearest Jeeper in range and fire; a kill pays.

        [Fact]
        public void ATowerHoldsFireUntilAJeeperIsInRangeThenTurnsShootsAndAKillPays()
        {
            Play(1);
            PlaceTower(54);
            var tower = game.gameTowers.Single();
            Creature jeeper = null;
            // The first Jeeper within 300 px is captured here.
            Assert.True(WaitUntil(() => (jeeper = Jeepers().FirstOrDefault(j => Distance(j, tower) < 300)) != null, 30));
            // No shot has been fired yet at the frame the Jeeper comes into range.
            Assert.Equal(0, game.bulletIndex);
            // The tower has not fired at any roadblock, as every block is still at full health.
            Assert.All(game.gameCreatures.Where(c => c.m_bIsRoadBlockType), block => Assert.Equal(1f, Health(block)));

            Assert.True(WaitUntil(() => game.bulletIndex > 0, 1));
            Assert.True(PointsAt(tower, jeeper.creature.Position));
            Assert.True(WaitUntil(() => Health(jeeper) < 1f, 2));
            Assert.False(jeeper.m_bDestroyed);
            Assert.True(WaitUntil(() => jeeper.m_bDestroyed, 3));
            // Money and score come from the Jeeper's strength, truncated: 2.5 × and 25 × strength.
            Assert.Equal((1000 + (int)(2.5f * jeeper.m_fStrength)).ToString(), LabelAt(MoneyAt));
            Assert.Equal(((int)(25f * jeeper.m_fStrength)).ToString(), LabelAt(ScoreAt));
        }

        [Fact]
        public void ATowerAimsAtTheNearestOfTheJeepersInItsRange()
        {
            GameStateManager.gamePurchased = true;
            // Extra Jeeper health keeps several Jeepers alive in range at the same time.
            GameVars.cheatJeeperHealth = 10;  // they take many shots, so several are in range at once
            Play(1);
            PlaceTower(54);
            var tower = game.gameTowers.Single();
            Assert.True(WaitUntil(() => Jeepers().Count(j => Distance(j, tower) < 300) >= 2, 30));

            int shotsWithAChoice = 0;
            for (int frame = 0; frame < 2 * 60; frame++)
            {
                int shots = game.bulletIndex;
                phone.Wait(1f / 60f);
                var inRange = Jeepers().Where(j => Distance(j, tower) < 300).OrderBy(j => Distance(j, tower)).ToList();
                // Only frames with a new shot and at least two Jeepers in range test the choice of
                // target.
                if (game.bulletIndex == shots || inRange.Count < 2)
                    continue;
                Assert.True(PointsAt(tower, inRange[0].creature.Position));
                shotsWithAChoice++;
            }
            Assert.True(shotsWithAChoice > 3);
        }

        [Fact]
        public void ATowerLeavesAJeeperOutOfItsRangeToTheTowersInWhoseRangeItIs()
        {
            GameVars.cheatMoney = 500;
            Play(1);
            PlaceTower(58);  // near the path's middle
            PlaceTower(54);  // by the home base
            var far = game.gameTowers[1];
            Assert.True(WaitUntil(() => Jeepers().Any(j => Distance(j, game.gameTowers[0]) < 300), 20));

            // The loop ends when a Jeeper comes within 300 px of the far tower, or when none is
            // left; until then the far tower keeps rotation 0.
            while (!Jeepers().Any(j => Distance(j, far) < 300) && Jeepers().Any())
            {
                Assert.Equal(0f, far.towerSprite.Rotation);
                phone.Wait(1f / 60f);
            }
        }

        // Helpers

        void Play(int level)
        {
            phone = Phone.ToMainMenu();
            // StartLevel goes from the main menu to the level and returns its GameLayer.
            game = phone.StartLevel(level);
        }

        // The centre of a board tile: 11 columns × 6 rows of 68 px, numbered from 1 at the top left (Model/GameBoard.cs:305-325).
        static CCPoint Tile(int index) => new CCPoint(68 * ((index - 1) % 11 + 1) - 8, 458 - 68 * ((index - 1) / 11 + 1));

        void TapTile(int index) => phone.Tap(Tile(index).X, Tile(index).Y);

        // Taps an empty tower spot, then the first tower on the menu that opens there.
        void PlaceTower(int spot)
        {
            TapTile(spot);
            phone.Wait(0.3f);
            // Waiting 0.3 s lets the menu open before its first item is tapped.
            phone.Tap(TowerMenu()[0]);
        }

        List<CCMenuItem> TowerMenu() => game.towerMenu.Children.OfType<CCMenuItem>().ToList();

        CCMenuItem Upgrade() => (CCMenuItem)game.menuUpgradeSellTower.GetChildByTag(200);

        CCMenuItem Sell() => (CCMenuItem)game.menuUpgradeSellTower.GetChildByTag(201);

        /// <summary>
        /// The node must have exactly one label somewhere beneath it; Single throws otherwise.
        /// </summary>
        static string TextOn(CCNode item) => Below(item).OfType<CCLabel>().Single().Text;

        /// <summary>
        /// Walks depth first, listing each child before its own descendants.
        /// </summary>
        static IEnumerable<CCNode> Below(CCNode node) => node.Children.SelectMany(child => Below(child).Prepend(child));

        /// <summary>
        /// The label must lie within 0.01 px of the point, and only one label may be there.
        /// </summary>
        string LabelAt(CCPoint at) => game.Children.OfType<CCLabel>().Single(label => Near(label.Position, at, 0)).Text;

        /// <summary>
        /// This is lazy, so each enumeration reflects the current frame.
        /// </summary>
        IEnumerable<Creature> Jeepers() => game.gameCreatures.Where(c => !c.m_bIsRoadBlockType && !c.m_bDestroyed);

        Creature Roadblock(int tile) => game.gameCreatures.Single(c => c.m_bIsRoadBlockType && c.m_iStationaryGameBoardIndex == tile);

        /// <summary>
        /// Tag 99 is the health bar, and its child tagged 100 is the fill; a ScaleX of 1 means full
        /// health.
        /// </summary>
        static float Health(Creature creature) => creature.creature.GetChildByTag(99).GetChildByTag(100).ScaleX;

        static float Distance(Creature creature, Tower tower) => Length(creature.creature.Position, tower.towerSprite.Position);

        // Ticks frame by frame until done, for at most the given time.
        bool WaitUntil(Func<bool> done, float seconds)
        {
            // done is checked before each frame, for up to seconds × 60 frames, and once more
            // after the last frame.
            for (int frame = 0; frame < seconds * 60; frame++)
            {
                if (done())
                    return true;
                phone.Wait(1f / 60f);
            }
            return done();
        }

        // A turret at Rotation 0 faces up; the angle grows clockwise.
        static bool PointsAt(Tower tower, CCPoint target)
        {
            var from = tower.towerSprite.Position;
            double angle = tower.towerSprite.Rotation * Math.PI / 180;
            double dx = target.X - from.X, dy = target.Y - from.Y, length = Math.Sqrt(dx * dx + dy * dy);
            // This is the cosine between the turret's facing (sin, cos) and the direction to the
            // target. Above 0.95 means within about 18° of the target. A target on the turret
            // itself divides by zero, gives NaN and returns false.
            return (Math.Sin(angle) * dx + Math.Cos(angle) * dy) / length > 0.95;
        }

        static float Length(CCPoint a, CCPoint b) => (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        /// <summary>
        /// The 0.01 margin absorbs float rounding, so a tolerance of 0 means equal positions.
        /// </summary>
        static bool Near(CCPoint a, CCPoint b, float within) => Length(a, b) <= within + 0.01f;

        static void AssertNear(CCPoint expected, CCPoint actual, float within) =>
            Assert.True(Near(expected, actual, within), $"expected about {expected}, got {actual}");

        // Distance from a point to the path drawn through the tile centres.
        static float DistanceToPath(CCPoint point, CCPoint[] path)
        {
            float best = float.MaxValue;
            for (int i = 1; i < path.Length; i++)
            {
                CCPoint a = path[i - 1], b = path[i];
                float dx = b.X - a.X, dy = b.Y - a.Y;
                // t projects the point onto segment a–b and is clamped to [0, 1], so the nearest
                // point never falls off the segment's ends.
                float t = Math.Clamp(((point.X - a.X) * dx + (point.Y - a.Y) * dy) / (dx * dx + dy * dy), 0f, 1f);
                best = Math.Min(best, Length(point, new CCPoint(a.X + t * dx, a.Y + t * dy)));
            }
            return best;
        }
    }
}
