// Stand-in for Android.Gms.Ads.AdView and AdSize (Google Mobile Ads): a banner view; nothing is fetched or drawn.
using System;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public sealed class AdSize
    {
        AdSize()
        {
        }

        public static AdSize SmartBanner { get; } = new AdSize();
    }

    public class AdView : View
    {
        AdListener adListener;
        bool reportPending;
        int? loadFailure;

        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }

        public string AdUnitId { get; set; }

        public AdListener AdListener
        {
            get => adListener;
            set
            {
                adListener = value;
                // Unlike the SDK, a listener set after LoadAd still hears that load's pending
                // outcome.
                AdListener.ReportLoad(adListener, ref reportPending, loadFailure);
            }
        }

        public void LoadAd(AdRequest request)
        {
            if (AdSize == null || AdUnitId == null)
                throw new InvalidOperationException("The ad size and ad unit ID must be set before LoadAd is called.");
            loadFailure = MobileAds.LoadFailureForTests;
            reportPending = true;
            AdListener.ReportLoad(adListener, ref reportPending, loadFailure);
        }
    }
}
