/*
 * Holds the app identifier and the ad-unit identifier strings as public static fields, which any
 * code can read or reassign at run time.
 */
namespace Jeepers.Ads
{
    public static class Ads
    {
        public static string JEEPERS_ADD_ID = "ca-app-pub-0000000000000000~0000000000";
        public static string INTERSTITIAL_ADS = "ca-app-pub-0000000000000000/0000000000";
        public static string REWARDED_VIDEO_ADS = "ca-app-pub-0000000000000000/0000000001";
        public static string BANNER_ADS = "ca-app-pub-3940256099942544/6300978111";

        public static string SAMPLE_ADD_ID = "ca-app-pub-3940256099942544~3347511713";
    }
}
