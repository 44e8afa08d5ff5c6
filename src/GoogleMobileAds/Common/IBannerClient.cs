using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side banner contract. Being internal, only code in this assembly can implement or
    /// call it. Load failures arrive through OnAdFailedToLoad with AdFailedToLoadEventArgs, while
    /// the other events carry plain EventArgs.
    /// </summary>
    internal interface IBannerClient
    {
        // Occurs when an ad is successfully received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when an ad time to close an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when an ad will cause the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a bannner view.
        void CreateBannerView(string adUnitId, AdSize adSize,
                                    AdPosition position);
        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowBannerView();

        // Hides the banner ad.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
