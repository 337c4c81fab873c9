using System;
using System.IO.IsolatedStorage;
using System.Linq;
using CocosSharp;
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
            typeof(GameStateManager).TypeInitializer.Invoke(null, null);
            typeof(GameVars).TypeInitializer.Invoke(null, null);
            Plugin.Connectivity.CrossConnectivity.SetConnectedForTests(true);
            Plugin.InAppBilling.CrossInAppBilling.ResetForTests();
            Plugin.StoreReview.CrossStoreReview.ResetForTests();
            Android.Gms.Ads.MobileAds.ResetForTests();
        }

        public static void DeleteSave()
        {
            var store = IsolatedStorageFile.GetUserStoreForDomain();
            if (store.FileExists(SaveFile))
                store.DeleteFile(SaveFile);
        }

        public static Phone Start()
        {
            var phone = new Phone { Activity = new MainActivity() };
            phone.Activity.PerformCreate(null);
            phone.Activity.PerformResume();
            phone.Activity.ContentView.Layout(0, 0, 800, 480);
            phone.View = (CCGameView)phone.Activity.FindViewById(Resource.Id.GameView);
            return phone;
        }

        public void Quit()
        {
            Activity.PerformPause();
            Activity.PerformStop();
            Activity.PerformDestroy();
        }

        public CCNode Layer => View.Director.RunningScene?.Children.FirstOrDefault();

        public T LayerAs<T>() where T : CCNode => Assert.IsAssignableFrom<T>(Layer);

        public void Wait(float seconds)
        {
            for (int frames = (int)Math.Ceiling(seconds * 60); frames > 0; frames--)
                View.Tick(1f / 60f);
        }

        public void Tap(float x, float y)
        {
            View.Tap(new CCPoint(x, y));
            View.Tick(1f / 60f);
        }

        // Taps the middle of a node as it stands on the screen.
        public void Tap(CCNode node)
        {
            var box = node.BoundingBoxTransformedToWorld;
            Tap(box.Origin.X + box.Size.Width / 2, box.Origin.Y + box.Size.Height / 2);
        }
    }
}
