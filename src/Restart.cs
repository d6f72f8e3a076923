/*
 * Shows a top banner on start and releases it in OnDestroy. The restart button shows a Unity Ads
 * video if one is ready, or else requests an interstitial that OnAdLoaded shows once loaded. It
 * then reloads the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Restart : MonoBehaviour
{
    private const string banner = "Youre_banner_id";
    private const string interstitial = "Youre_interstitial_id";
    /// <summary>
    /// Holds the latest interstitial so that OnAdLoaded can show it.
    /// </summary>
    InterstitialAd ad;
    BannerView bannerView;

    public GameObject Loading;
    // Start is called before the first frame update
    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }

        bannerView = new BannerView(banner, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // The banner is native and outlives the scene, so it is released with this object.
    void OnDestroy()
    {
        bannerView.Destroy();
    }

    public void OnAdLoaded(object sender, System.EventArgs args)
    {
        ad.Show();
    }

    public void restart()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        else
        {
            ad = new InterstitialAd(interstitial);
            AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("Youre_testDevice_id").Build();
            ad.LoadAd(request);
            ad.OnAdLoaded += OnAdLoaded;
        }
        // The reload does not wait for the ad to finish; it runs after a 0.01 s wait.
        StartCoroutine(restartDelay());
    }

    public IEnumerator restartDelay()
    {
        

        yield return new WaitForSeconds(0.01f);

        // Reloads by the current build index, so everything in the scene, including the player's
        // HP and coins, starts again from its scene values.
        Application.LoadLevel(Application.loadedLevel);



    }
}
