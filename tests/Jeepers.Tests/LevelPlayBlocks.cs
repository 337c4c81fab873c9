/*
 * Checks what happens when a Jeeper or roadblock is tapped, and what each special block pays out
 * when destroyed. The tests use the shared phone and game fields and the helpers of this partial
 * class. A test first sets GameVars cheats or GameStateManager.highestLevelAchieved, then starts a
 * level with Play. It places a tower with PlaceTower and taps a target tile with TapTile. It then
 * polls WaitUntil for the target's m_bDestroyed flag before reading labels, power-up counters or
 * game state.
 */
using System.Linq;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Xunit;

namespace Jeepers.Tests
{
    // Job 5: a tap on a Jeeper or a roadblock makes every tower fire at it; what the special blocks pay out.
    public partial class LevelPlayTests
    {
        [Fact]
        public void TappingARoadblockMakesTheTowersDestroyItAndItsTileBecomesATowerSpot()
        {
            // Level 1 starts with 1500; the first menu tower costs 500, which leaves the 1000 the
            // money comment below starts from.
            Play(1);
            PlaceTower(18);
            var block = Roadblock(17);

            TapTile(17);
            // Half a second lets some shots land without finishing the block, so its health must
            // be strictly between full and empty.
            phone.Wait(0.5f);
            Assert.True(Phone.Shown(block.creature.GetChildByTag(99)));  // its health bar
            Assert.InRange(Health(block), 0.01f, 0.99f);
            Assert.True(WaitUntil(() => block.m_bDestroyed, 8));
            Assert.Equal("1125", LabelAt(MoneyAt));  // 1000 + 2.5 × 50
            Assert.Equal("1250", LabelAt(ScoreAt));  // 25 × 50

            // Once its roadblock is gone, the tile opens a tower menu like any other tower spot.
            PlaceTower(17);
            Assert.Equal(2, game.gameTowers.Count);
            // Index 1 is the tower just bought; the one at tile 18 stays at index 0.
            AssertNear(Tile(17), game.gameTowers[1].towerSprite.Position, 0);
        }

        [Fact]
        public void TappingAJeeperTurnsEveryTowerOnItWhateverTheRange()
        {
            // Starting money is 1500 plus this cheat, so 2000 here covers both 500 towers.
            GameVars.cheatMoney = 500;
            Play(1);
            PlaceTower(54);
            PlaceTower(40);
            Creature jeeper = null;
            // The lambda assigns the first live Jeeper as a side effect, so jeeper holds it once
            // the wait succeeds.
            Assert.True(WaitUntil(() => (jeeper = Jeepers().FirstOrDefault()) != null, 3));
            phone.Wait(1);
            // 300 px is the distance these tests treat as a tower's reach, so at this point
            // neither tower would target the Jeeper on its own.
            Assert.All(game.gameTowers, tower => Assert.True(Distance(jeeper, tower) > 300));

            phone.Tap(jeeper.creature);
            phone.Wait(0.3f);
            Assert.All(game.gameTowers, tower => Assert.True(PointsAt(tower, jeeper.creature.Position)));
            // bulletIndex grows with each shot, so a positive value shows the towers actually
            // fired after turning.
            Assert.True(game.bulletIndex > 0);
        }

        /// <summary>
        /// The arguments are the level, a tower spot in range of the block, the block's tile and
        /// the menu tag of the power-up icon whose counter it feeds.
        /// </summary>
        [Theory]
        [InlineData(1, 29, 28, 2)]  // white-striped: glue
        [InlineData(1, 54, 50, 3)]  // blue-striped: ice
        [InlineData(2, 40, 39, 1)]  // red-striped: bomb
        public void APowerUpBlockAddsOneToItsPowerUp(int level, int towerSpot, int block, int powerUpIcon)
        {
            // Raising the highest level reached lets Play open a level above 1.
            GameStateManager.highestLevelAchieved = level;
            Play(level);
            PlaceTower(towerSpot);
            var counter = game.menuGamePowerUps.GetChildByTag(powerUpIcon);
            // Before any is earned the counter reads "x 0"; after one it reads just "1".
            Assert.Equal("x 0", TextOn(counter));

            TapTile(block);
            Assert.True(WaitUntil(() => Roadblock(block).m_bDestroyed, 8));
            Assert.Equal("1", TextOn(counter));
        }

        [Fact]
        public void AMoneyBlockPaysAThousand()
        {
            Play(1);
            PlaceTower(40);
            TapTile(39);
            Assert.True(WaitUntil(() => Roadblock(39).m_bDestroyed, 8));
            Assert.Equal("2125", LabelAt(MoneyAt));  // 1000 + 1000 + 125 for the block itself
        }

        [Fact]
        public void AHeartBlockAddsThreeHits()
        {
            GameStateManager.highestLevelAchieved = 2;
            Play(2);
            PlaceTower(58);
            // The remaining-hits label sits on the last tile of the path, where the home base is.
            var hits = Tile(game.level.gameBoard.creaturePathIndices.Last());
            Assert.Equal("8", LabelAt(hits));

            TapTile(59);
            Assert.True(WaitUntil(() => Roadblock(59).m_bDestroyed, 8));
            Assert.Equal("11", LabelAt(hits));
        }

        [Fact]
        public void TheSecretBlockEarnsTheLevelsSecretAchievement()
        {
            Play(1);
            PlaceTower(58);
            TapTile(36);
            Assert.True(WaitUntil(() => Roadblock(36).m_bDestroyed, 8));
            // The achievement is looked up for level 1 under the id the game uses for this secret.
            Assert.True(GameStateManager.GetAchievement(1, 9070));
            Assert.True(game.secretRoadblockDestroyed);
        }

        [Fact]
        public void TheChestTakesNoHarmUntilEveryKeyIsDestroyed()
        {
            GameStateManager.highestLevelAchieved = 2;
            GameVars.cheatRoadblockStrength = 0.1f;  // a key is as strong as a plain roadblock
            Play(2);
            PlaceTower(36);
            var chest = Roadblock(47);

            TapTile(47);
            // More than three shots gives the towers time to hit the chest, and the extra half
            // second lets any hits land.
            Assert.True(WaitUntil(() => game.bulletIndex > 3, 2));
            phone.Wait(0.5f);
            // Health 1 means the bar is untouched, so the chest took no damage while its key still
            // stood.
            Assert.Equal(1f, Health(chest));
            Assert.False(game.level.key);

            TapTile(38);
            Assert.True(WaitUntil(() => Roadblock(38).m_bDestroyed, 8));
            // Destroying the key block sets the level's key flag, after which the chest can be
            // damaged.
            Assert.True(game.level.key);
            TapTile(47);
            Assert.True(WaitUntil(() => chest.m_bDestroyed, 3));
            Assert.True(game.level.chest);
        }

        [Fact]
        public void ATowerUpBlockPaysForEachStandingTowerOnce()
        {
            GameStateManager.highestLevelAchieved = 3;
            GameVars.cheatMoney = 1000;               // 2000 to spend
            GameVars.cheatRoadblockStrength = 0.01f;
            Play(3);
            // This tower is bought, then tapped again to open the upgrade/sell menu, and sold
            // before the four towers below are placed.
            PlaceTower(28);
            TapTile(28);
            phone.Tap(Sell());                         // a sold tower stays on the list
            foreach (var spot in new[] { 17, 18, 28, 29 })
                PlaceTower(spot);
            // Money is read after all purchases, so only the block payouts count in the final sum.
            int money = int.Parse(LabelAt(MoneyAt));

            TapTile(36);
            Assert.True(WaitUntil(() => Roadblock(36).m_bDestroyed, 8));
            // Each destroyed creature pays 25 × strength / 10, truncated one by one; for example a
            // strength of 50 gives 125.
            int shotDown = game.gameCreatures.Where(c => c.m_bDestroyed).Sum(c => (int)(25f * c.m_fStrength / 10f));  // the blocks in the way too
            // 4 × 500 pays for the four standing towers only; the sold tower on the list adds
            // nothing.
            Assert.Equal((money + 4 * 500 + shotDown).ToString(), LabelAt(MoneyAt));
            // Every tower the player placed ends up sold once the block pays for it.
            Assert.All(game.gameTowers.Where(tower => !tower.isTowerUp), tower => Assert.True(tower.isTowerSold));
        }

        [Fact]
        public void ATowerUpBlockPutsATopTierTowerOnEveryTowerSpot()
        {
            GameStateManager.highestLevelAchieved = 3;
            GameVars.cheatRoadblockStrength = 0.01f;  // one shot clears each block in the way
            Play(3);
            PlaceTower(28);
            // Single confirms the player's tower is the only one before the block is hit.
            var own = game.gameTowers.Single();

            TapTile(36);
            Assert.True(WaitUntil(() => Roadblock(36).m_bDestroyed, 8));
            Assert.True(own.isTowerSold);
            // Upgrade index 2 is the third and top tier; each tower spot must hold an unsold
            // towerUp tower of type 0 at that tier.
            Assert.All(game.level.gameBoard.m_lstTowerIndices, spot =>
                Assert.Contains(game.gameTowers, tower => !tower.isTowerSold && tower.isTowerUp && tower.gameBoardIndex == spot && tower.typeTag == 0 && tower.upgradeIndex == 2));
        }
    }
}
