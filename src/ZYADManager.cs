/*
 * Manages ads through a lazily created singleton that persists across scenes. Init creates a
 * bottom banner and requests interstitials from GoogleMobileAd and Audience Network.
 * ShowInterstitial shows whichever interstitial is ready and picks at random when both are. If
 * neither is ready, it falls back to a daily-capped ZyManager cross-promotion stored in
 * PlayerPrefs, and then requests fresh ads. The banner stays hidden on the "map" scene while
 * MapScript is enabled.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

using AudienceNetwork;
public class ZYADManager : MonoBehaviour {
    private GoogleMobileAdBanner banner1;


    private bool _IsInited = false;

    static ZYADManager _instance;
    private static string fbInterstitalId   = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
    /// <summary>
    /// Built the same way as UMengManger.inter: it is created on first access and kept across scene
    /// loads, so every caller shares one banner and one interstitial state.
    /// </summary>
    public static ZYADManager instance  {
        get
        {
            if (_instance == null)
            {
                GameObject holder = new GameObject();
                holder.AddComponent<ZYADManager>();
                GameObject.DontDestroyOnLoad(holder);
                _instance = holder.GetComponent<ZYADManager>();
            }
            return _instance;
        }
    }




    private InterstitialAd interstitialAd;

    private bool isFbAdLoaded;

    /// <summary>
    /// Set whenever an interstitial is shown, and read-and-cleared by isLeavelAppFromAd.
    /// </summary>
    private static bool isLeaveAppFromAd;

    public void Init()
    {
        // With no network, Init returns early. No banner or ads are created and IsInited stays
        // false, so Hide and Show do nothing.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Not Reachable");
            return;
        }
        GoogleMobileAd.Init();

        //设置测试设备
        GoogleMobileAd.AddTestDevice("YOUR_TEST_DEVICE_ID");

        //广告加载，关闭之类的事件监听
        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;



        //创建Banner
        banner1 = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.LargeBanner);
        if (banner1 != null)
        {
            banner1.OnLoadedAction += OnBannerLoaded;
        }
        else
        {
            Debug.Log("banner null");
        }
        GoogleMobileAd.LoadInterstitialAd();

        // The Audience Network interstitial is created only when a placement id is set. Its load
        // and fail callbacks drive isFbAdLoaded.
        if (!String.IsNullOrEmpty(fbInterstitalId))
        {
            interstitialAd = new InterstitialAd(fbInterstitalId);
            // Register OnLoad handler
            interstitialAd.Register(this.gameObject);

            // Set delegates to get notified on results.
            interstitialAd.InterstitialAdDidLoad = delegate ()
            {
                Debug.Log("Interstitial ad loaded.");
                isFbAdLoaded = true;
            };
            interstitialAd.InterstitialAdDidFailWithError = delegate (string error)
            {
                Debug.Log("Interstitial ad failed to load with error: " + error);
                isFbAdLoaded = false;
            };
            interstitialAd.InterstitialAdWillLogImpression = delegate ()
            {
                Debug.Log("Interstitial ad logged impression.");

            };
            interstitialAd.InterstitialAdDidClick = delegate ()
            {
                Debug.Log("Interstitial ad clicked.");

            };
            // Initiate a request to load an ad.
            interstitialAd.LoadAd();
        }
        _IsInited = true;
    }

    void OnBannerLoaded(GoogleMobileAdBanner ad)
    {

        // The banner is hidden when it finishes loading on the "map" scene, which matches
        // MapScript hiding it in OnEnable.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("map"))
        {
            ad.Hide();
        }
        else
        {
            ad.Show();
        }
    }

    void OnLevelWasLoaded()
    {

    }




    public void OnApplicationFocus(bool focus)
    {

    }

    void showAds()
    {
        ShowInterstitial();

    }


    public void DelayShowInterstitial(float delay)
    {

        // Invoke calls the method by its name, so renaming showAds breaks delayed calls. A zero or
        // negative delay shows the ad at once.
        if (delay > 0)
        {
            Invoke("showAds", delay);
        }
        else
        {
            showAds();
        }



    }

    public void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Not Reachable");
            return;
        }
        if (instance.isFbAdLoaded || GoogleMobileAd.IsInterstitialReady)
        {
            isLeaveAppFromAd = true;

            if (instance.isFbAdLoaded && GoogleMobileAd.IsInterstitialReady)
            {
                // Random.Range with int bounds excludes the maximum, giving 0 to 99998, so % 2
                // splits roughly evenly: 1 shows Audience Network and 0 shows GoogleMobileAd.
                // Clearing isFbAdLoaded before Show stops the same ad from being shown again.
                int selectAdId = (UnityEngine.Random.Range(0, 99999)) % 2;
                if (selectAdId == 1)
                {
                    instance.isFbAdLoaded = false;
                    instance.interstitialAd.Show();
                }
                else
                {
                    GoogleMobileAd.ShowInterstitialAd();
                }
            }
            else if (instance.isFbAdLoaded)
            {
                instance.isFbAdLoaded = false;
                instance.interstitialAd.Show();
            }
            else
            {
                GoogleMobileAd.ShowInterstitialAd();
            }


        }
        else if (canDisplayCpFull && ZyManager.isPopWindowDataLoaded())
        {
            setTotayDisplayCpFull();
            ZyManager.showFullCp();
        }
        // Runs on every reachable call, whether or not anything was shown, so both networks
        // request a fresh interstitial.
        GoogleMobileAd.LoadInterstitialAd();
        if (instance.interstitialAd != null)
        {
            instance.interstitialAd.LoadAd();
        }



    }

    public bool isInterstitalReady
    {
        get
        {
            return GoogleMobileAd.IsInterstitialReady;

        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void Hide()
    {
        if (instance.banner1 != null)
        {
            instance.banner1.Hide();
        }
    }

    public void Show()
    {
        if (instance.banner1 != null)
        {
            instance.banner1.Show();
        }
    }


    void OnInterstisialsLoaded()
    {

    }

    void OnInterstisialsClosed()
    {

        // Closing a GoogleMobileAd interstitial requests the next one.
        GoogleMobileAd.LoadInterstitialAd();

    }

    void OnInterstisialsOpen()
    {

    }


    /// <summary>
    /// Read-and-clear: returns true once after an interstitial is shown, then false until another
    /// one is shown.
    /// </summary>
    public static bool isLeavelAppFromAd()
    {
        bool state = isLeaveAppFromAd;
        isLeaveAppFromAd = false;
        return state;
    }

    public static bool canDisplayCpFull {
        get {
            DateTime nowData = System.DateTime.Now;
            string lastShowDate = PlayerPrefs.GetString("LastCpTime", "20160101");
            int lastTotals = PlayerPrefs.GetInt("YestodayCpTotals", 1);



            // The yyyyMMdd strings sort in date order. The result is true when today is later than
            // the stored day or the stored count is at most 3. For example, a count of 3 today
            // allows a show, which raises the count to 4 and blocks further shows until the date
            // changes.
            return nowData.ToString("yyyyMMdd").CompareTo(lastShowDate) > 0 || lastTotals <= 3;
        }
    }

    public static void setTotayDisplayCpFull() {
        DateTime nowData = System.DateTime.Now;
        string lastShowDate = PlayerPrefs.GetString("LastCpTime", "20160101");
        // On the same day the count goes up by one; on a new day it resets to 1. Today's date is
        // saved afterwards for the next comparison.
        if (lastShowDate.CompareTo(nowData.ToString("yyyyMMdd")) == 0)
        {
            PlayerPrefs.SetInt("YestodayCpTotals", PlayerPrefs.GetInt("YestodayCpTotals", 1) + 1);

        }
        else
        {
            PlayerPrefs.SetInt("YestodayCpTotals", 1);
        }


        PlayerPrefs.SetString("LastCpTime", nowData.ToString("yyyyMMdd"));



    }

    public bool IsInited
    {
        get
        {
            return _IsInited;
        }
    }


}
