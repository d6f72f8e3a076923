using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // AdLoader callback interface.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when the loader fails to get an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised with a custom native template ad once it loads.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Begins loading ads.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
