// Stand-in for Android.Gms.Ads.AdListener (Google Mobile Ads): the callbacks of banner and interstitial ads.
namespace Android.Gms.Ads
{
    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdClosed() { }
        public virtual void OnAdClicked() { }
        public virtual void OnAdFailedToLoad(int errorCode) { }
        public virtual void OnAdImpression() { }
        public virtual void OnAdLeftApplication() { }
        public virtual void OnAdLoaded() { }
        public virtual void OnAdOpened() { }

        // A load's outcome, reported once a listener is there (a real load reports later, from the network).
        internal static void ReportLoad(AdListener listener, ref bool pending, int? failure)
        {
            if (!pending || listener == null)
                return;
            pending = false;
            if (failure is int code)
                listener.OnAdFailedToLoad(code);
            else
                listener.OnAdLoaded();
        }
    }
}
