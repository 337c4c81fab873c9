using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection.Emit;
using CocosSharp;
using Jeepers.Classes;
using Jeepers.Control;
using Jeepers.Droid;
using Jeepers.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jeepers.Tests
{
    // Starts MainActivity on the stand-in host as the launcher does, then ticks time and taps as a player would.
    sealed class Phone
    {
        public const string SaveFile = "JeepersGameData.txt";

        public MainActivity Activity { get; private set; }
        public CCGameView View { get; private set; }

        // A fresh install: no saved game, the game's statics as at start, online, billing unpaid.
        public static void FreshInstall()
        {
            DeleteSave();
            ForgetGameState();
            Plugin.Connectivity.CrossConnectivity.SetConnectedForTests(true);
            Plugin.InAppBilling.CrossInAppBilling.ResetForTests();
            Plugin.StoreReview.CrossStoreReview.ResetForTests();
            Android.Gms.Ads.MobileAds.ResetForTests();
        }

        // A new start of the program with the saved game kept.
        public static Phone Restart()
        {
            ForgetGameState();
            return Start();
        }

        // What the program holds in memory goes with it: the game's statics as at start, no music.
        static void ForgetGameState()
        {
            // The runtime runs a static constructor only once per process, so calling the type
            // initializer again is the only way to put these statics back to their start values
            // between tests.
            foreach (var type in new[] { typeof(GameStateManager), typeof(GameVars) })
            {
                // The last argument skips visibility checks, which lets the method call the type
                // initializer even though it is not public.
                var rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, typeof(Phone).Module, true);
                var il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, type.TypeInitializer);
                il.Emit(OpCodes.Ret);
                ((Action)rerun.CreateDelegate(typeof(Action)))();
            }
            // The audio engine is shared and outlives the activity, so music from the last run
            // would otherwise keep playing.
            CCAudioEngine.SharedEngine.StopBackgroundMusic();
        }

        // A player who has seen the first-run training cards and every first-time message.
        public static void SeenAllMessages()
        {
            // Every public static field whose name starts with "first" is cleared, so each such
            // field must be a bool or SetValue throws.
            foreach (var flag in typeof(GameStateManager).GetFields().Where(field => field.Name.StartsWith("first")))
                flag.SetValue(null, false);
        }

        public static void DeleteSave()
        {
            var store = IsolatedStorageFile.GetUserStoreForDomain();
            // DeleteFile throws when the file is absent, hence the check.
            if (store.FileExists(SaveFile))
                store.DeleteFile(SaveFile);
        }

        public static Phone Start()
        {
            var phone = new Phone { Activity = new MainActivity() };
            phone.Activity.PerformCreate(null);
            phone.Activity.PerformResume();
            // Every tap coordinate in the tests assumes this 800 by 480 landscape layout, with
            // (400, 240) at its centre.
            phone.Activity.ContentView.Layout(0, 0, 800, 480);
            phone.View = (CCGameView)phone.Activity.FindViewById(Resource.Id.GameView);
            return phone;
        }

        // A new player's way in: the first sound choice ("Sound/Music On"), then a tap on each splash screen.
        public static Phone ToMainMenu()
        {
            var phone = Start();
            phone.Tap(phone.LayerAs<SoundCheckMenuLayer>().menu.Children.First());
            phone.Tap(400, 240);
            phone.Tap(400, 240);
            phone.LayerAs<MainMenuLayer>();
            return phone;
        }

        // From the main menu: Play, Easy, the level's stage page, its tile, then a tap on the cut-scene.
        public GameLayer StartLevel(int level)
        {
            TapItem(100);
            LayerAs<DifficultySelectionMenuLayer>();
            TapItem(1);
            LayerAs<LevelSelectionLayer>();
            // Four levels to a stage page: level 1 needs no page turn, level 6 needs one ((6 - 1)
            // / 4 + 1 = 2), and level 16 needs three.
            for (int page = 1; page < (level - 1) / 4 + 1; page++)
                TapItem(120);
            TapItem(level);
            LayerAs<StageStartWithEndingBoss>();
            Tap(400, 240);
            // This is six frames, so the scene can move on to the GameLayer.
            Wait(0.1f);
            return LayerAs<GameLayer>();
        }

        public void Quit()
        {
            // The same order as the Android lifecycle; quitting is what writes the save.
            Activity.PerformPause();
            Activity.PerformStop();
            Activity.PerformDestroy();
        }

        public CCNode Layer => View.Director.RunningScene?.Children.FirstOrDefault();

        /// <summary>
        /// This fails the test when the layer is missing or of another type, and otherwise returns
        /// it cast.
        /// </summary>
        public T LayerAs<T>() where T : CCNode => Assert.IsAssignableFrom<T>(Layer);

        // Every node of the running scene.
        public IEnumerable<T> All<T>() where T : CCNode => Walk(View.Director.RunningScene).OfType<T>();

        /// <summary>
        /// Parents come before their children, depth first; a null scene yields nothing.
        /// </summary>
        static IEnumerable<CCNode> Walk(CCNode node)
        {
            if (node == null)
                yield break;
            yield return node;
            foreach (var child in node.Children)
                foreach (var below in Walk(child))
                    yield return below;
        }

        // True when the node and everything above it are visible.
        public static bool Shown(CCNode node)
        {
            // A hidden parent hides the node too; items on other stage pages reuse tags, so
            // TapItem needs this to pick the one on screen.
            for (; node != null; node = node.Parent)
                if (!node.Visible)
                    return false;
            return true;
        }

        // Taps the shown menu item with this tag.
        public void TapItem(int tag) => Tap(All<CCMenuItem>().First(item => item.Tag == tag && Shown(item)));

        // Ticks until the condition holds; fails when it still doesn't after that many seconds.
        public void WaitUntil(Func<bool> condition, float seconds)
        {
            // The condition is checked before each quarter second and once more at the end, so it
            // must give the same answer when asked twice.
            for (float waited = 0; waited < seconds && !condition(); waited += 0.25f)
                Wait(0.25f);
            Assert.True(condition(), "still waiting after " + seconds + " s");
        }

        public void Wait(float seconds)
        {
            // This runs at 60 frames a second, rounded up, so 0.25 s is 15 frames and any positive
            // time is at least one frame; zero or less ticks nothing.
            for (int frames = (int)Math.Ceiling(seconds * 60); frames > 0; frames--)
                View.Tick(1f / 60f);
        }

        public void Tap(float x, float y)
        {
            View.Tap(new CCPoint(x, y));
            // One frame lets the game handle the touch before the test's next step.
            View.Tick(1f / 60f);
        }

        // Taps the middle of a node as it stands on the screen.
        public void Tap(CCNode node)
        {
            // A world-space box takes the parents' position and scale into account, so the tap
            // lands where the node is drawn.
            var box = node.BoundingBoxTransformedToWorld;
            Tap(box.Origin.X + box.Size.Width / 2, box.Origin.Y + box.Size.Height / 2);
        }
    }
}
