// Stand-in for Android.Gms.Ads.InterstitialAd (Google Mobile Ads): a full-screen ad that loads at once and is shown at once.
using System;
using Android.Content;

namespace Android.Gms.Ads
{
    public sealed class InterstitialAd
    {
        AdListener adListener;
        bool reportPending;
        int? loadFailure;

        public InterstitialAd(Context context)
        {
        }

        public AdListener AdListener
        {
            get => adListener;
            set
            {
                adListener = value;
                AdListener.ReportLoad(adListener, ref reportPending, loadFailure);
            }
        }

        public string AdUnitId { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            if (AdUnitId == null)
                throw new InvalidOperationException("The ad unit ID must be set on InterstitialAd before LoadAd is called.");
            loadFailure = MobileAds.LoadFailureForTests;
            IsLoaded = loadFailure == null;
            reportPending = true;
            AdListener.ReportLoad(adListener, ref reportPending, loadFailure);
        }

        // Shows the loaded ad; the user closes it at once. An ad that is not loaded is not shown.
        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            MobileAds.RecordShown("interstitial");
            adListener?.OnAdOpened();
            adListener?.OnAdClosed();
        }
    }
}
