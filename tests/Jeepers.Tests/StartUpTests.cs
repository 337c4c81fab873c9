/*
 * Drives a simulated phone from first launch through the sound menu and both splash screens to the
 * main menu, checking the active layer after each step.
 */
using System.Linq;
using Jeepers.Classes;
using Jeepers.Control;
using Xunit;

namespace Jeepers.Tests
{
    public class StartUpTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test starts from a fresh install.
        /// </summary>
        public StartUpTests() => Phone.FreshInstall();

        [Fact]
        public void SoundChoiceLeadsThroughBothSplashScreensToTheMainMenu()
        {
            var phone = Phone.Start();
            var soundCheck = phone.LayerAs<SoundCheckMenuLayer>();

            // Tapping the first menu child is expected to turn on both music and sound.
            phone.Tap(soundCheck.menu.Children.First());  // "Sound/Music On"
            Assert.IsType<LucidSplashLayer>(phone.Layer);
            Assert.True(GameStateManager.isMusicOn && GameStateManager.isSoundOn);

            phone.Wait(8.1f);
            Assert.IsType<ZenmeNoPresentsSplashLayer>(phone.Layer);
            phone.Wait(1.6f);
            Assert.IsType<MainMenuLayer>(phone.Layer);
        }

        [Fact]
        public void TapsSkipTheSplashScreens()
        {
            var phone = Phone.Start();
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children.First());
            // Each tap during a splash skips ahead to the next layer without waiting.
            phone.Tap(400, 240);
            Assert.IsType<ZenmeNoPresentsSplashLayer>(phone.Layer);
            phone.Tap(400, 240);
            Assert.IsType<MainMenuLayer>(phone.Layer);
        }
    }
}
