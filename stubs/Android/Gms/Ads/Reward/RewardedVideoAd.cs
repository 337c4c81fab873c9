// Stand-in for Android.Gms.Ads.Reward (Google Mobile Ads): rewarded video ads that load at once and play to the end at once.
namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem
    {
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdClosed();
        void OnRewardedVideoAdFailedToLoad(int errorCode);
        void OnRewardedVideoAdLoaded();
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
        void OnRewardedVideoCompleted();
    }

    public interface IRewardedVideoAd
    {
        bool IsLoaded { get; }
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
    }

    sealed class RewardItem : IRewardItem
    {
    }

    sealed class RewardedVideoAd : IRewardedVideoAd
    {
        IRewardedVideoAdListener listener;
        bool reportPending;
        int? loadFailure;

        public bool IsLoaded { get; private set; }

        public IRewardedVideoAdListener RewardedVideoAdListener
        {
            get => listener;
            set
            {
                listener = value;
                ReportLoad();
            }
        }

        public void LoadAd(string adUnitId, AdRequest request)
        {
            loadFailure = MobileAds.LoadFailureForTests;
            IsLoaded = loadFailure == null;
            reportPending = true;
            ReportLoad();
        }

        // Plays the loaded video through: opened, started, rewarded, completed, closed.
        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            MobileAds.RecordShown("rewarded");
            if (listener == null)
                return;
            listener.OnRewardedVideoAdOpened();
            listener.OnRewardedVideoStarted();
            listener.OnRewarded(new RewardItem());
            listener.OnRewardedVideoCompleted();
            listener.OnRewardedVideoAdClosed();
        }

        // A load's outcome, reported once a listener is there (a real load reports later, from the network).
        void ReportLoad()
        {
            if (!reportPending || listener == null)
                return;
            reportPending = false;
            if (loadFailure is int code)
                listener.OnRewardedVideoAdFailedToLoad(code);
            else
                listener.OnRewardedVideoAdLoaded();
        }
    }
}
