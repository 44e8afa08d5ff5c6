namespace GoogleMobileAds.Api
{
    // Represents a class designed to handle custom in-app purchases.
    public interface ICustomInAppPurchaseProcessor
    {
        // Processes in-app purchases for custom IAPs.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
