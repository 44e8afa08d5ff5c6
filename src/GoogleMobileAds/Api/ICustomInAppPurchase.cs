namespace GoogleMobileAds.Api
{
    // Used for onCustomPurchased callback when an Ad is clicked.
    public interface ICustomInAppPurchase
    {
        // Gets the product ID.
        string ProductId { get; }

        // Finish the custom in-app purchase by recording whether the resolution
        // to the purchase was successful or not.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
