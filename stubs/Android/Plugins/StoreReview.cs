// Stand-in for Plugin.StoreReview (Xamarin plugin): there is no store; it keeps the page it was asked to open.
namespace Plugin.StoreReview
{
    public static class CrossStoreReview
    {
        public static StoreReviewImplementation Current { get; } = new StoreReviewImplementation();

        // Host-facing: the app id of the last store page asked for; null if none.
        public static string LastOpenedAppId { get; private set; }

        public static void ResetForTests()
        {
            LastOpenedAppId = null;
        }

        internal static void Open(string appId)
        {
            LastOpenedAppId = appId;
        }
    }

    public sealed class StoreReviewImplementation
    {
        internal StoreReviewImplementation()
        {
        }

        public void OpenStoreReviewPage(string appId)
        {
            CrossStoreReview.Open(appId);
        }
    }
}
