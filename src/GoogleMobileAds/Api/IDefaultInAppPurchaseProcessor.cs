namespace GoogleMobileAds.Api
{
    // Represents a class designed to handle in-app purchases.
    public interface IDefaultInAppPurchaseProcessor
    {
        #if UNITY_ANDROID
        // Gets the public key provided by the developer's console.
        string AndroidPublicKey { get; }
        #endif

        // Processes completed in-app purchases when IAP is configured for a
        // default developer iab object.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Verifies in-app purchases are valid.
        bool IsValidPurchase(string sku);
    }
}
