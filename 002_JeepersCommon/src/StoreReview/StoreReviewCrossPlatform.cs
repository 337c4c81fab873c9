using System;
using Jeepers.Model;

namespace Jeepers.StoreReview
{
	public class StoreReviewCrossPlatform
	{
		/// <summary>
		/// Opens the store page where the player can rate the app appId.
		/// </summary>
		public void OpenStoreReviewPage(string appId)
		{
			try
			{
				// Exceptions are only logged by their message; the caller is never told the page
				// failed to open.
				global::Plugin.StoreReview.CrossStoreReview.Current.OpenStoreReviewPage(appId);
			}
			catch (Exception ex)
			{
				GameVars.LogError("StoreReviewCrossPlatform.OpenStoreReviewPage", ex.Message);
			}
		}
	}
}
