using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Banner callback interface.
    public interface IBannerClient
    {
        // Banner callback event handlers.
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised when a banner request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when the user opens the banner ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Raised when the ad closes and control returns to the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when a tap sends the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create a BannerView giving it an ad unit ID and the initial postioning.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a BannerView giving it an ad unit ID, size, and the initial position on
        // the screen in pixels.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Sends a request to load an ad for the banner view.
        void LoadAd(AdRequest request);

        // Shows this banner view on the screen.
        void ShowBannerView();

        // Hides this banner view from the screen.
        void HideBannerView();

        // Destroy the banner view resource and remove it from its parent on screen.
        void DestroyBannerView();
    }
}
