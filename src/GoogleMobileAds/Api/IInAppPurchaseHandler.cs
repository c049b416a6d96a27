/*
 * Implemented by the app to supply the Android public key, check skus and receive finished
 * purchases.
 */
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		string AndroidPublicKey { get; }

		void OnInAppPurchaseFinished(IInAppPurchaseResult result);

		bool IsValidPurchase(string sku);
	}
}
