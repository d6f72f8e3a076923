/*
 * Shows a top banner ad on start. When the player object enters this trigger, it hides the
 * controls and shows the win panel. Each level button shows a Unity Ads video if one is ready, or
 * else requests an interstitial that OnAdLoaded shows once loaded. It then starts a short
 * coroutine that loads a scene. levelmanager, saved in PlayerPrefs, picks the level to start and
 * wraps from 4 back to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Portal : MonoBehaviour
{
    public GameObject win;
    /// <summary>
    /// Start replaces this with the saved value when one exists. startDelay loads scene
    /// levelmanager + 1.
    /// </summary>
    public int levelmanager;
    public GameObject Controls;
    public GameObject Loading;

    private const string banner = "Youre_banner_id";
    private const string interstitial = "Youre_interstitial_id";
    InterstitialAd ad;
    BannerView bannerView;
    // Start is called before the first frame update
    void Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }

        if(PlayerPrefs.HasKey("levelmanager"))
        {
            levelmanager = PlayerPrefs.GetInt("levelmanager");
        }

        bannerView = new BannerView(banner, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Attached to each new interstitial. It shows the ad held in the field, which is the one
    /// created most recently.
    /// </summary>
    public void OnAdLoaded(object sender, System.EventArgs args)
    {
        ad.Show();
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing L deletes every PlayerPrefs key, including the saved level and the tutorial
        // flag. levelmanager in memory keeps its value until the next Start.
        if (Input.GetKeyDown(KeyCode.L))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    // The banner is native and outlives the scene, so it is released with this object.
    void OnDestroy()
    {
        bannerView.Destroy();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "ThirdPersonController")
        {
            Controls.SetActive(false);
            win.SetActive(true);
        }
    }

    public void NextLevel()
    {

        Loading.SetActive(true);

        // The ad call does not block. The scene load is scheduled right after, so the scene
        // changes after 0.1 s whatever the ad is doing.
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

        StartCoroutine(nextDelay());
    }

    public void Level1()
    {
        Loading.SetActive(true);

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

        StartCoroutine(level1Delay());
    }

    public void cliclStart()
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
        Loading.SetActive(true);
        StartCoroutine(startDelay());
    }

    public IEnumerator startDelay()
    {
        yield return new WaitForSeconds(0.1f);
        
            
            
            // Levels 0 to 3 load scenes 1 to 4; any other value loads no scene.
            if (levelmanager == 0)
            {
                Application.LoadLevel(1);
            }
            if (levelmanager == 1)
            {
                Application.LoadLevel(2);
            }
            if(levelmanager ==2)
            {
                Application.LoadLevel(3);
            }
            if(levelmanager == 3)
            {
                Application.LoadLevel(4);
            }
            
        
        
    }
    public IEnumerator nextDelay()
    {
        
        
            yield return new WaitForSeconds(0.1f);
            // Example: at 3 the value becomes 4 and is reset to 0 before saving. The scene loaded
            // is the next build index after the current one, whatever levelmanager holds.
            levelmanager += 1;
            if (levelmanager >=4)
            {
                levelmanager = 0;
            }
            PlayerPrefs.SetInt("levelmanager", levelmanager);
            PlayerPrefs.Save();



            Application.LoadLevel(Application.loadedLevel + 1);
        
           

        
    }

    /// <summary>
    /// Resets progress to level 0, saves it, and loads scene 1, the scene startDelay uses for level
    /// 0.
    /// </summary>
    public IEnumerator level1Delay()
    {


        yield return new WaitForSeconds(0.1f);
        levelmanager = 0;
        PlayerPrefs.SetInt("levelmanager", levelmanager);
        PlayerPrefs.Save();

        Application.LoadLevel(1);



    }

}
