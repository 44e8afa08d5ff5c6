namespace GoogleMobileAds.Api
{
    // Used for onInAppPurchaseFinished callback when a default IAP is completed.
    public interface IInAppPurchaseResult
    {
        // Gets the product ID.
        string ProductId { get; }

        // Finishes the in-app purchase.
        void FinishPurchase();
    }
}
