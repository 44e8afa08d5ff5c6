namespace GoogleMobileAds.Api
{
    // Used to record the resolution of an in-app purchase.
    public enum PurchaseResolutionType
    {
        // The purchase was unsuccessful.
        Failure,
        // The purchase was successful.
        Success,
        // The purchase was canceled.
        Cancelled,
        // The product to be purcahsed was invalid.
        InvalidProduct
    }
}
