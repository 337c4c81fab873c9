// Stand-in for Android.Gms.Ads.MobileAds (Google Mobile Ads): no network; loads answer at once, shows are recorded.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Ads.Reward;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        static readonly List<string> shownAds = new List<string>();

        // Test-facing: an error code makes every load fail with it; null (the default) lets loads succeed.
        public static int? LoadFailureForTests { get; set; }

        // Test-facing: "interstitial" or "rewarded", once for each ad shown.
        public static IReadOnlyList<string> ShownAds => shownAds.ToArray();

        public static void ResetForTests()
        {
            LoadFailureForTests = null;
            shownAds.Clear();
        }

        public static void Initialize(Context context, string applicationCode)
        {
        }

        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context)
        {
            return new RewardedVideoAd();
        }

        internal static void RecordShown(string kind)
        {
            shownAds.Add(kind);
        }
    }
}
