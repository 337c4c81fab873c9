/*
 * Checks the bomb, glue and ice power-ups, the auto-upgrade button and the tapper bar that speeds
 * up firing. EarnPowerUp earns one of a power-up by destroying its block, then returns that
 * power-up's menu icon. Walked measures how far Jeepers move over a wait, and ShotsAtRoadblock
 * counts the growth of bulletIndex while towers fire at a tapped block. Tests compare these
 * measurements against the wave speed or against each other.
 */
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Model;
using Xunit;

namespace Jeepers.Tests
{
    // Job 6: the bomb, glue and ice power-ups, auto-upgrade and the tapper.
    public partial class LevelPlayTests
    {
        /// <summary>
        /// These are the tags of the icons under menuGamePowerUps.
        /// </summary>
        const int BombIcon = 1, GlueIcon = 2, IceIcon = 3;

        [Fact]
        public void ABombKillsEveryLiveJeeperAndWithNoneLeftTheIconOffersRewardedVideo()
        {
            GameStateManager.highestLevelAchieved = 2;
            var bomb = EarnPowerUp(2, 40, 39, BombIcon);
            Assert.True(WaitUntil(() => Jeepers().Count() >= 3, 10));
            // ToList takes a snapshot, since Jeepers() is lazy and would drop the Jeepers the bomb
            // destroys.
            var doomed = Jeepers().ToList();
            int money = int.Parse(LabelAt(MoneyAt)), score = int.Parse(LabelAt(ScoreAt));

            phone.Tap(bomb);
            Assert.All(doomed, jeeper => Assert.True(jeeper.m_bDestroyed));
            Assert.Equal("0", TextOn(bomb));
            // Money rises by 2.5 × strength per Jeeper, truncated for each one separately,
            // matching what a kill by a tower pays.
            Assert.Equal((money + doomed.Sum(j => (int)(2.5f * j.m_fStrength))).ToString(), LabelAt(MoneyAt));
            Assert.Equal((score + doomed.Sum(j => (int)(25f * j.m_fStrength))).ToString(), LabelAt(ScoreAt));

            // With the counter at zero, a second tap is expected to bring up the rewarded-video
            // layer instead of a bomb.
            phone.Tap(bomb);
            phone.LayerAs<RewardedVideoLayer>();
        }

        [Fact]
        public void GlueSlowsEveryLiveJeeperForEightSeconds()
        {
            var glue = EarnPowerUp(1, 29, 28, GlueIcon);
            // Only Jeepers more than 40 px from the portal tile count, so each one has started
            // walking and its movement can be measured.
            Assert.True(WaitUntil(() => Jeepers().Count(j => !Near(j.creature.Position, Tile(1), 40)) >= 2, 10));
            var jeepers = Jeepers().Where(j => !Near(j.creature.Position, Tile(1), 40)).ToList();
            // The first wave's speed serves as the distance a Jeeper walks in one second.
            float speed = game.level.waves[0].m_fSpeed;

            phone.Tap(glue);
            Assert.Equal("0", TextOn(glue));
            Assert.All(jeepers, jeeper => Assert.True(jeeper.m_bGlued));
            phone.Wait(0.5f);
            // Measured from 0.5 s to 1.5 s after the tap, each glued Jeeper covers under a quarter
            // of its normal distance.
            Assert.All(Walked(jeepers, 1), distance => Assert.True(distance < 0.25f * speed, "walked " + distance));
            phone.Wait(7.5f);
            // This measurement runs from 9 s to 10 s after the tap (0.5 + 1 + 7.5), past the eight
            // seconds of glue, so speed is back above 60%.
            Assert.All(Walked(jeepers, 1), distance => Assert.True(distance > 0.6f * speed, "walked " + distance));
        }

        [Fact]
        public void IceFreezesEveryLiveJeeperWhereItStands()
        {
            var ice = EarnPowerUp(1, 54, 50, IceIcon);
            Assert.True(WaitUntil(() => Jeepers().Count() >= 2, 10));
            var jeepers = Jeepers().ToList();

            phone.Tap(ice);
            Assert.Equal("0", TextOn(ice));
            Assert.All(jeepers, jeeper => Assert.True(jeeper.m_bFrozen));
            // Frozen Jeepers move exactly zero over three seconds.
            Assert.All(Walked(jeepers, 3), distance => Assert.Equal(0f, distance));
        }

        [Theory]
        [InlineData(3041, 2, 1)]     // enough for both upgrades and a coin over
        [InlineData(3040, 1, 1520)]  // the second upgrade would leave nothing: money must exceed the price
        public void AutoUpgradeUpgradesEachTowerWhileTheMoneyExceedsItsPrice(int money, int upgraded, int left)
        {
            // Starting money is 1500 + cheatMoney, and two towers cost 1000; for 3041 the cheat is
            // 2541, giving 4041 before and 3041 after buying.
            GameVars.cheatMoney = money + 1000 - 1500;
            Play(1);
            PlaceTower(18);
            PlaceTower(29);
            Assert.Equal(money.ToString(), LabelAt(MoneyAt));

            phone.Tap(game.menuAutoUpgrade.Children.First());
            // For 3041, one 1520 upgrade leaves 1521, still above 1520, so a second leaves 1. For
            // 3040, one upgrade leaves 1520, which does not exceed the price, so the second is
            // skipped.
            Assert.Equal(upgraded, game.gameTowers.Count(tower => tower.upgradeIndex == 1));
            Assert.Equal(left.ToString(), LabelAt(MoneyAt));
        }

        [Fact]
        public void TheTapperRefillsTheDrainingBarThatSpeedsUpFiring()
        {
            GameVars.cheatRoadblockStrength = 10;  // the target outlasts the test
            Play(1);
            PlaceTower(18);
            // Tag 110 is the tapper's bar, and its ScaleX is the fill level.
            var bar = game.GetChildByTag(110);
            // Thirteen seconds with no taps empties the bar.
            phone.Wait(13);
            Assert.InRange(bar.ScaleX, 0f, 0.05f);  // drained

            int slow = ShotsAtRoadblock(17, 2);
            // Sixteen taps at 0.2 each reach the 3.2 cap.
            for (int tap = 0; tap < 16; tap++)
                phone.Tap(game.menuPowerUpTapper.Children.First());
            Assert.InRange(bar.ScaleX, 3f, 3.21f);  // full: 0.2 a tap, up to 3.2
            int fast = ShotsAtRoadblock(17, 2);
            // A full bar must give more than 30% more shots over the same two seconds.
            Assert.True(fast > 1.3f * slow, $"{slow} shots, then {fast}");
        }

        // The game's sound board renews its engine at its thousandth effect; the level's music plays on.
        [Fact]
        public void TheLevelMusicPlaysOnThroughAThousandTapperTaps()
        {
            Play(1);
            // Records which background music the level started.
            string music = CCAudioEngine.CurrentBackgroundMusic;
            Assert.NotNull(music);

            for (int tap = 0; tap < 1000; tap++)
                phone.Tap(game.menuPowerUpTapper.Children.First());
            Assert.Equal(music, CCAudioEngine.CurrentBackgroundMusic);
        }

        // Earns one of a power-up by destroying its block with a tower that is sold afterwards; returns its icon.
        CCNode EarnPowerUp(int level, int towerSpot, int block, int icon)
        {
            // A strength of 0.25 lets the tower clear the block within the five-second wait below.
            GameVars.cheatRoadblockStrength = 0.25f;
            Play(level);
            PlaceTower(towerSpot);
            TapTile(block);
            Assert.True(WaitUntil(() => Roadblock(block).m_bDestroyed, 5));
            // Tapping the tower's spot opens the upgrade/sell menu, so Sell can be tapped.
            TapTile(towerSpot);
            phone.Tap(Sell());
            var counter = game.menuGamePowerUps.GetChildByTag(icon);
            Assert.Equal("1", TextOn(counter));
            return counter;
        }

        // How far each Jeeper moves in the given time.
        List<float> Walked(List<Creature> jeepers, float seconds)
        {
            var from = jeepers.Select(jeeper => jeeper.creature.Position).ToList();
            phone.Wait(seconds);
            // This is the straight-line distance from start to end, not the length walked, so a
            // Jeeper that turns a corner counts as covering less ground.
            return jeepers.Select((jeeper, i) => Length(from[i], jeeper.creature.Position)).ToList();
        }

        // Shots fired in the given time at a tapped roadblock.
        int ShotsAtRoadblock(int tile, float seconds)
        {
            // Tapping the tile turns every tower onto the roadblock before counting starts.
            TapTile(tile);
            int before = game.bulletIndex;
            phone.Wait(seconds);
            // bulletIndex counts fired shots, so the difference is the number of shots in the
            // window.
            return game.bulletIndex - before;
        }
    }
}
