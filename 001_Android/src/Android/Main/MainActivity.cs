/*
 * Hosts the game's single landscape activity: it restores saved progress, wires up the CocosSharp
 * game view, runs AdMob banner, interstitial and rewarded-video ads, and handles the full-game
 * in-app purchase. OnCreate loads state from isolated storage before the layout is set, and defers
 * game start until the view reports it is created. Saved state round-trips as one JSON line in
 * JeepersGameData.txt, written on every pause and after a purchase. Ad and purchase work is
 * marshalled onto the UI thread. Ad outcomes are reported back to the game only through GameVars
 * flags and CancelAds.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using CocosSharp;
using Jeepers;
using Plugin.InAppBilling;
using Jeepers.Control;
using Jeepers.Model;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Newtonsoft.Json;
using Plugin.InAppBilling.Abstractions;

namespace Jeepers.Droid
{
    [Activity(Label = "Jeepers.Droid"
		, MainLauncher = true
		, Icon = "@drawable/icon"
		, AlwaysRetainTaskState = true
        , Theme = "@android:style/Theme.NoTitleBar"
        , LaunchMode = Android.Content.PM.LaunchMode.SingleInstance
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape
		, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class MainActivity : CustomActivity
    {
        /// <summary>
        /// Created lazily by LoadInterstitialAds and reused afterwards; stays null while
        /// GameVars.adsOn is false.
        /// </summary>
        InterstitialAd interstitialAd;
        /// <summary>
        /// Obtained once from MobileAds by LoadRewardedAds; null until that runs with ads enabled.
        /// </summary>
        IRewardedVideoAd rewardedVideoAd;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Saved progress is handed to the game state before any view or controller exists, so
            // GameController starts from restored values.
            GameStateManager.LoadGameData(GetGameStateData());
            
            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);

            InitializeAds();

            // The billing and connectivity plugins resolve the foreground activity through
            // CrossCurrentActivity, so it must be set before IAPUnlockApp can run.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = this;

            var gameView = (CCGameView)FindViewById(Resource.Id.GameView);

            // GameController.Initialize needs a fully created CCGameView, so game start waits for
            // this event instead of running inline.
            gameView.ViewCreated += LoadGame;
        }

        public static void SaveGame()
        {
            // FileMode.Create truncates any earlier save, so the file only ever holds the latest
            // snapshot.
            using (var fs = new IsolatedStorageFileStream("JeepersGameData.txt", FileMode.Create, FileAccess.Write))
            {
                using (TextWriter writer = new StreamWriter(fs))
                {
                    writer.Flush();
                    // The whole state is written as a single JSON line built from a freshly
                    // constructed GameStateManagerSerializable.
                    writer.WriteLine(JsonConvert.SerializeObject(new GameStateManagerSerializable()));
                }
            }
        }

        /// <summary>
        /// Returns null when the file is absent, empty or holds JSON that fails to deserialize; the
        /// failure case is logged, not thrown.
        /// </summary>
        public static GameStateManagerSerializable GetGameStateData()
        {
            using var appData = IsolatedStorageFile.GetUserStoreForDomain();

            string line = null;

            if (appData.FileExists("JeepersGameData.txt"))
            {
                string tmpLine;
                using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream("JeepersGameData.txt", FileMode.OpenOrCreate, FileAccess.Read)))
                {
                    while ((tmpLine = reader.ReadLine()) != null)
                    {
                        // Lines are joined with no separator, so a save spread over several lines
                        // is read back as one JSON string.
                        line += tmpLine;
                    }
                }
            }

            GameStateManagerSerializable state = null;

            try
            {
                if (!string.IsNullOrEmpty(line))
                {
                    state = JsonConvert.DeserializeObject<GameStateManagerSerializable>(line);
                }
            }
            catch (Exception ex)
            {
                GameVars.LogError("GetGameStateData", ex.Message);
            }

            return state;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }
        
        void LoadGame(object sender, EventArgs e)
        {
            var gameView = sender as CCGameView;

            if (gameView != null)
            {
                // The activity itself is passed on so game code can call back into the ad,
                // purchase and save overrides here.
                GameController.Initialize(gameView, this);
            }
        }

        void TestEvent(object sender, EventArgs e)
        {
            
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Saving on every pause means progress survives the process being killed while in the
            // background.
            SaveGame();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void InitializeAds()
        {
            // With ads off, no ad objects are created at all, and the later Load calls also return
            // early.
            if (!GameVars.adsOn)
                return;

            // The SDK is initialised before the first load requests for both ad kinds.
            MobileAds.Initialize(this, Ads.Ads.JEEPERS_ADD_ID);

            LoadInterstitialAds();
            LoadRewardedAds();
        }

        public override void ShowBannerAds()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    var adView = new AdView(this);
                    // SmartBanner picks its height from the device, but the view is then added
                    // with a fixed layout of full screen width by 100 pixels.
                    adView.AdSize = AdSize.SmartBanner;
                    if (adView.AdUnitId == null)
                    {
                        adView.AdUnitId = Ads.Ads.BANNER_ADS;
                    }
                    adView.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
                    var adRequest = new AdRequest.Builder().Build();
                    adView.LoadAd(adRequest);
                    // The banner shares the interstitial listener class, so its load, open and
                    // click events set the same GameVars flags.
                    adView.AdListener = new AdListener(this);
                    Point size = new Point();
                    WindowManager.DefaultDisplay.GetSize(size);
                    var addLayout = new Android.Views.ViewGroup.LayoutParams(size.X, 100);
                    AddContentView(adView, addLayout);
                    // The banner is added on top of the content view holding the game, so it is
                    // raised to stay visible above it.
                    adView.BringToFront();
                }
                catch (Exception ex)
                {
                    // Any failure building the banner clears ad state through CancelAds so the
                    // game does not wait on an ad.
                    GameVars.CancelAds();
                    GameVars.LogError("ShowBannerAds", ex.Message);
                }
                return;
            });
        }

        public override void ShowInterstitialAds()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    // An ad that has not finished loading is skipped and CancelAds is called, so
                    // the game carries on without it.
                    if (interstitialAd.IsLoaded)
                    {
                        interstitialAd.Show();
                    }
                    else
                    {
                        // When ads were never initialised, the interstitial field is null and the
                        // resulting exception is handled by the catch below.
                        GameVars.CancelAds();
                    }
                }
                catch (Exception ex)
                {
                    GameVars.CancelAds();
                    GameVars.LogError("ShowInterstitialAds", ex.Message);
                }
                return;
            });
        }

        public override void ShowRewardedVideoAds()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (rewardedVideoAd.IsLoaded)
                    {
                        rewardedVideoAd.Show();
                    }
                    else
                    {
                        GameVars.CancelAds();
                    }
                }
                catch (Exception ex)
                {
                    GameVars.LogError("ShowRewardedAds", ex.Message);
                    GameVars.CancelAds();
                }
                return;
            });
        }

        public override void LoadInterstitialAds()
        {
            if (!GameVars.adsOn)
                return;

            RunOnUiThread(() =>
            {
                try
                {
                    // The ad object and its listener are built only once; later calls just request
                    // a fresh ad into the same object.
                    if (interstitialAd == null)
                    {
                        interstitialAd = new InterstitialAd(this);
                        interstitialAd.AdListener = new AdListener(this);
                        interstitialAd.AdUnitId = Ads.Ads.INTERSTITIAL_ADS;
                    }

                    // Runs inside the UI-thread callback, so the load request is made on the same
                    // thread that created the ad.
                    LoadInterstitialAd();
                }
                catch (Exception ex)
                {
                    GameVars.LogError("LoadInterstitialAds", ex.Message);
                    GameVars.CancelAds();
                }
                return;
            });
        }

        public override void LoadRewardedAds()
        {
            if (!GameVars.adsOn)
                return;

            RunOnUiThread(() =>
            {
                try
                {
                    if (rewardedVideoAd == null)
                    {
                        // The SDK supplies a shared rewarded-video instance; a listener is
                        // attached only the first time.
                        rewardedVideoAd = MobileAds.GetRewardedVideoAdInstance(this);
                        rewardedVideoAd.RewardedVideoAdListener = new RewardedVideoAdListener();
                    }

                    LoadRewardedVideoAd();
                }
                catch (Exception ex)
                {
                    GameVars.LogError("LoadRewardedAds", ex.Message);
                    GameVars.CancelAds();
                }
                return;
            });
        }

        public override void LoadInterstitialAd()
        {
            if (!GameVars.adsOn)
                return;

            try
            {
                var adRequest = new AdRequest.Builder().Build();
                // Each call issues a new request; the listener's OnAdClosed goes back through
                // LoadInterstitialAds, so a new ad is fetched after every close.
                interstitialAd.LoadAd(adRequest);
            }
            catch (Exception ex)
            {
                GameVars.CancelAds();
                GameVars.LogError("LoadInterstitialAd", ex.Message);
            }
        }

        public override void LoadRewardedVideoAd()
        {
            if (!GameVars.adsOn)
                return;

            try
            {
                // The rewarded ad unit id is passed with each load request rather than stored on
                // the ad object.
                rewardedVideoAd.LoadAd(Ads.Ads.REWARDED_VIDEO_ADS, new AdRequest.Builder().Build());
            }
            catch (Exception ex)
            {
                GameVars.CancelAds();
                GameVars.LogError("LoadRewardedVideoAd", ex.Message);
            }
        }

        protected void RequestNewInterstitial()
        {
            var adRequest = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID").Build();
        }

        protected void BeginSecondActivity()
        {
        }

        public override void LogError(string info)
        {
        }
        
        /// <summary>
        /// Sets GameVars.showingAds once an ad loads or opens, and calls CancelAds on close, click,
        /// leaving the app or load failure.
        /// </summary>
        private class AdListener : Android.Gms.Ads.AdListener
        {
            MainActivity activity;
            public AdListener(MainActivity activity)
            {
                this.activity = activity;
            }
            public override void OnAdClosed()
            {
                // The closed interstitial cannot be shown again, so the next one is requested
                // before clearing the showing state.
                activity.LoadInterstitialAds();
                GameVars.CancelAds();
            }
            public override void OnAdClicked()
            {
                GameVars.CancelAds();
            }
            public override void OnAdFailedToLoad(int errorCode)
            {
                GameVars.CancelAds();
                // adsFailed records a load failure for the game in addition to cancelling ads.
                GameVars.adsFailed = true;
            }
            public override void OnAdImpression()
            {
            }
            public override void OnAdLeftApplication()
            {
                GameVars.CancelAds();
            }
            public override void OnAdLoaded()
            {
                GameVars.showingAds = true;
            }
            public override void OnAdOpened()
            {
                GameVars.showingAds = true;
            }
        }

        /// <summary>
        /// Drives the reward flow through GameVars: RewardUser is set both on OnRewarded and on
        /// video completion, and a close requests the next rewarded video.
        /// </summary>
        private class RewardedVideoAdListener : Java.Lang.Object, IRewardedVideoAdListener
        {
            public void OnRewarded(IRewardItem reward)
            {
                GameVars.CancelAds();
                GameVars.RewardUser = true;
            }

            public void OnRewardedVideoAdLeftApplication()
            {
            }

            public void OnRewardedVideoAdClosed()
            {
                // Reloading goes through GameVars rather than the activity, since this listener
                // holds no activity reference.
                GameVars.LoadRewardedAds();
                GameVars.CancelAds();
            }

            public void OnRewardedVideoAdFailedToLoad(int errorCode)
            {
                GameVars.CancelAds();
            }

            public void OnRewardedVideoAdLoaded()
            {
            }

            public void OnRewardedVideoAdOpened()
            {
                GameVars.showingAds = true;
            }

            public void OnRewardedVideoStarted()
            {
                GameVars.showingAds = true;
            }

            public void OnRewardedVideoCompleted()
            {
                GameVars.RewardUser = true;
                GameVars.CancelAds();
            }

            public void onResume()
            {
            }

            public void onPause()
            {
            }

            public void onDestroy()
            {
                GameVars.CancelAds();
            }
        }
        
        public override bool InternetStatus()
        {
            try
            {
                // Reports the connectivity plugin's current state; any exception from the plugin
                // gives false, so callers treat errors as offline.
                return Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
            }
            catch (Exception ex)
            {
                GameVars.LogError("MainActivity.InternetStatus()", ex.Message);
                return (false);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // The billing plugin completes its purchase flow from this callback, so results must
            // be forwarded here.
            Plugin.InAppBilling.InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
        }

        public void IAPUnlockApp()
        {
            // Billing calls are awaited inside the UI-thread callback, and exceptions are caught
            // here instead of escaping to the caller.
            RunOnUiThread(async () =>
            {
                var billing = CrossInAppBilling.Current;

                try
                {
                    string productId = "jps_wlds_full_iap_16";

                    // If the billing service cannot be reached, the method returns without
                    // unlocking; the finally block still disconnects.
                    var connected = await billing.ConnectAsync(Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase);
                    if (!connected)
                    {
                        //couldn't connect
                        return;
                    }

                    var devPayload = "jps_wlds_full_iap_16";
                    // The product id is also passed as the developer payload.
                    var purchase = await billing.PurchaseAsync(productId, Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase, devPayload, null);

                    //possibility that a null came through.
                    if (purchase != null)
                    {
                        //received back a purchase
                        GameStateManager.highestLevelAllowed = 16;
                        // Unlocking sets the level cap to 16 and the purchased flag, then saves at
                        // once so the unlock persists.
                        GameStateManager.gamePurchased = true;

                        SaveGame();
                    }
                }
                catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
                {
                    //Billing Exception handle this based on the type
                    switch (purchaseEx.PurchaseError)
                    {
                        // An item the user already owns unlocks exactly like a new purchase; any
                        // other purchase error is ignored without a message.
                        case PurchaseError.AlreadyOwned:
                            {
                                GameStateManager.highestLevelAllowed = 16;
                                GameStateManager.gamePurchased = true;

                                SaveGame();
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    GameVars.LogError("MainActivity.IAPUnlockApp", ex.Message);
                }
                finally
                {
                    // Runs on every path, including the early return when not connected.
                    await billing.DisconnectAsync();
                }
            });
        }

        public override void PurchaseToUnlock()
        {
            IAPUnlockApp();
        }

        /// <summary>
        /// Wraps SaveGame so that storage errors are logged instead of reaching the game code that
        /// called it.
        /// </summary>
        public override void SaveGameState()
        {
            try
            {
                SaveGame();
            }
            catch (Exception ex)
            {
                GameVars.LogError("MainActivity.SaveGameState", ex.Message);
            }
        }
    }
}
