// Stand-in for the mobile-ads SDK's ad classes (GoogleMobileAds.Api): the ad services can't be
// reached here, so banners and interstitials are printed instead of shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Test devices only matter to the ad network, which isn't reached here.
    /// </summary>
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int Width;
        public readonly int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("banner ad: " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at " + position);
        }

        public void Destroy()
        {
            Console.WriteLine("banner ad removed: " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// The load completes on a later frame, where the SDK hands its callbacks back to the game.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            new GameObject("InterstitialLoad").AddComponent<LoadCallback>().Loaded = () => OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Console.WriteLine("interstitial ad shown: " + adUnitId);
        }

        class LoadCallback : MonoBehaviour
        {
            public Action Loaded;

            void Update()
            {
                Loaded();
                Destroy(gameObject);
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
