namespace Jeepers
{
	/// <summary>
	/// The activity as the shared code sees it: ads, purchase, connectivity, saving and logging.
	/// </summary>
	public abstract class CustomActivity : Android.App.Activity
	{
		/// <summary>
		/// Every member is abstract, so a platform activity must implement all twelve before it can
		/// be created.
		/// </summary>
		public abstract void InitializeAds();

		public abstract void ShowBannerAds();

		public abstract void ShowInterstitialAds();

		public abstract void ShowRewardedVideoAds();

		public abstract void LoadInterstitialAds();

		public abstract void LoadRewardedAds();

		public abstract void LoadInterstitialAd();

		public abstract void LoadRewardedVideoAd();

		public abstract void LogError(string info);

		public abstract bool InternetStatus();

		public abstract void PurchaseToUnlock();

		public abstract void SaveGameState();
	}
}
