/*
 * Keeps one persistent ad controller that initializes Google Mobile Ads once and preloads an
 * interstitial, a second cross-promo interstitial, a rewarded video and optionally a banner. Show
 * calls go through a coroutine that raises the RemoteAds loading overlay, waits a second, then
 * shows a loaded ad or falls back to a custom cross-promo. After each attempt it reloads that ad.
 * Banner load failures either switch to the RemoteAds custom banner or retry the native banner
 * every 30 s. Unity Remote Settings values gate ads per scene, and every notable step is sent to
 * Firebase Analytics through LogEvent.
 */
using System;
using System.Collections;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;

public  class DMAD : MonoBehaviour
{
    //Must-do-changes start
        [Header ("Norbevio Mediation 4.3")]
        public bool isHideAds;    //DEBUG
        public bool isTestAds;
        private bool isLog;
        public AdPosition bannerPosition; //use AdPosition.Bottom or AdPosition.Top
        public GameAccount gameAccount;
    //Must-do-changes end
    private  static DMAD instance;
    /// <summary>
    /// Null whenever no banner exists; ShowBanner uses that to choose between showing the current
    /// view and requesting a new one.
    /// </summary>
    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Holds the cross-promo ad; it is shown when adType is 2 and reuses the interstitial handlers.
    /// </summary>
    private InterstitialAd interstitialDirect;
    private RewardBasedVideoAd rewardBasedVideo;
   
   
   
    [Header("Custom Ads")]
    public bool EnableCustomCP;
    public bool EnableCustomBanner;
    public bool EnableCustomIcon;
    
    [HideInInspector]
    public bool isBannerOpened;

    [HideInInspector]
    public bool isHideAllBanner;

    private GameObject noAd;
   
    //Init
    [Header ("Google Play IDs")]
    public string gPappId = string.Empty;   //DO NOT CHANGE//
    public string gPBannerID = string.Empty;  //OR LEAVE BLANK//
    public string gPInterstitialID = string.Empty;
    public string gPCrossPromoID = string.Empty;
    public string gPRewardedID = string.Empty;
    [HideInInspector]
    private string unityAdID;//Not in use for now.
    private string adColonyAppID ;
    private string adColonyZoneID ;
    private string adColonyZoneID2 ;
    

    [Space(10)]
    public string bundleIdentifier  = string.Empty; //e.g.com.company.app.apk
   
    [Header ("iOS Ad IDs")]
    public string iOSappId = string.Empty; //DO NOT CHANGE 
    public string iOSBannerID = string.Empty; //OR LEAVE BLANK
    public string iOSInterstitialID = string.Empty;
    public string iOSCrossPromoID = string.Empty;
    public string iOSRewardedID = string.Empty;

    [Space (10)]
    public string iOSGameURL = string.Empty; //e.g. itms-apps://itunes.apple.com/app/<your_app_identifier>


    //ads info    
    [Space (10)]
    public bool showBannerOnStart = true;    
    public BannerType admobBannerType = BannerType.SMART_BANNER; //if bannerType is BANNER, displays different ads on tablet/phone. if SMART_BANNER is used, displays same banner on tablet & phone
    private bool isInterShow;
    private bool isCPShow;
    private bool isBannerShowed;
	private string sceneNumber = string.Empty;

    /// <summary>
    /// Falls back to searching the scene when accessed before any Awake has run, and marks the
    /// found object to survive scene loads.
    /// </summary>
    public static DMAD Instance
    {        get
        {            if (instance == null)
            {          
                instance = FindObjectOfType(typeof(DMAD)) as DMAD;                
                if (instance && instance.gameObject)
                    DontDestroyOnLoad(instance.gameObject);
            }            return instance;
        }
    }

    void Awake()
    {
        // The first instance initializes the ads and persists. A later copy, for example from
        // reloading the scene that holds this object, destroys itself so ads are never initialized
        // twice.
        if (instance == null)
        {
            instance = this;
            initializeAds();
             DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
            {
                Debug.Log("DMAD: != instance");
                Destroy(gameObject);
            }
            else
            {
                instance = this;
                initializeAds();
                DontDestroyOnLoad(this);
            }
        }

        // With no connection at startup the three custom-ad flags are turned off for the session;
        // nothing in this class sets them back.
        if (!isInternetAvailable())
        {
            EnableCustomCP = false;
            EnableCustomBanner = false;
            EnableCustomIcon = false;
        }
        


    }

    public bool isInternetAvailable()
    {
        // Any reachability other than NotReachable, whether carrier or local network, counts as
        // online.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;
    }




    // INITIALIZE ADS 
    private void initializeAds()
    {

        // Rewarded video is a singleton in this SDK, so its handlers are attached here once rather
        // than per request. The interstitial and banner handlers are attached on each new object
        // instead.
        MobileAds.SetiOSAppPauseOnBackground(true);
        MobileAds.Initialize(gPappId);
        // get singleton reward based video ad reference
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // All three full-screen ads are preloaded now so a later Show call finds them ready. The
        // banner is created here only when showBannerOnStart is set.
        RequestInterstitial();
        RequestCrossPromo();
        RequestRewardBasedVideo();        
        if (showBannerOnStart)
        {
            RequestBanner();
        }
    }
    
    public void LogScreen(string title)
    {
        if (!isHideAds)
        {
        }
    }

    // ****************************** AdMob Ads ************************************
    void RequestBanner()
    {
       
        if(isTestAds  && isLog){
            Debug.Log("Banner ID: "+ gPBannerID);
        }

    
        // Logged before the checks, so the count includes attempts with no banner ID or with ads
        // hidden.
        LogEvent("BannerReqested");
        
        if(gPBannerID!=string.Empty && !isHideAds)
        {
            // Each call builds a new BannerView and does not destroy an existing one; callers go
            // through ShowBanner or HideBanner, which only request when bannerView is null.
            switch (admobBannerType)
            {
                case BannerType.BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.Banner, bannerPosition);
                break;
                case BannerType.IAB_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.IABBanner, bannerPosition);
                break;
                case BannerType.LEADERBOARD:
                    bannerView = new BannerView(gPBannerID, AdSize.Leaderboard, bannerPosition);
                break;
                case BannerType.MEDIUM_RECTANGLE:
                    bannerView = new BannerView(gPBannerID, AdSize.MediumRectangle, bannerPosition);
                break;
                case BannerType.SMART_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.SmartBanner, bannerPosition);
                break;
            }




            // Register for ad events.
            bannerView.OnAdLoaded += HandleAdLoaded;
            bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
            bannerView.OnAdOpening += HandleAdOpened;
            bannerView.OnAdClosed += HandleAdClosed;
            bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

            // Load a banner ad.
            bannerView.LoadAd(createAdRequest());
            bannerView.Show();
        }
    }

   

   

    

    // Hiding all banners

    public void HideAllBanner()
    {
        // The flag stops HandleAdFailedToLoad from scheduling its 30 s retry while the banners are
        // meant to be hidden.
        isHideAllBanner = true;
        HideBanner();
        RemoteAds.Instance.HideCustomBanner();
    }


    public void HideCustomBanner()
    {
        RemoteAds.Instance.HideCustomBanner();
    }

    public void HideCustomMoreFun()
    {
        RemoteAds.Instance.HideCustomIcon();
    }
    
    public void ShowCustomBanner ()
    {
        if(EnableCustomBanner)
        {
            // HandleAdFailedToLoad sets isBannerShowed before calling here, so the failed native
            // view is kept rather than destroyed. The flag is cleared straight after, so a direct
            // call destroys the native banner.
            if(!isBannerShowed)
            {
                HideBanner();

            }
            isBannerShowed = false;
            isBannerOpened = false;
            RemoteAds.Instance.ShowCustomBanner();
        }
    }

    public void ShowCustomMoreFun()
    {
        if(EnableCustomIcon)
        {
             RemoteAds.Instance.ShowCustomIcon();
        }
    }

    public void ShowCustomCp()
    {
        if(EnableCustomCP && RemoteAds.Instance.isCpOn)
        {
             RemoteAds.Instance.ShowCustomCP();
        }

       
    }


     public void HideBanner(){
        // Cancels any pending 30 s retry from HandleAdFailedToLoad, so hiding is not undone later
        // by the timer.
        CancelInvoke("ShowBanner");
        if(bannerView != null)
        {
            bannerView.Destroy();
            bannerView  = null;
        }
    }

    public void ShowBanner ()
    {

        // Clears the hide-all state so load failures may schedule retries again. With no view it
        // requests a new banner, which shows itself.
        isHideAllBanner = false;
        if (bannerView != null)
        {
            if(isLog)
            {
                Debug.Log("BannerShown BannerShown");
            }

            
            bannerView.Show();

            if(isLog)
            {
                Instance.LogEvent ("BannerShown");
            }

           
        }
        else
        {
            RequestBanner();
        }
    }

    void RequestInterstitial()
    {

        if(isTestAds && isLog){
            Debug.Log("Interstitial ID: "+ gPInterstitialID);
        }
      

        if(gPInterstitialID!=string.Empty)
        {
            // Only one interstitial object is kept; the old one is destroyed before its
            // replacement is loaded.
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            interstitial = new InterstitialAd(gPInterstitialID);

            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += HandleInterstitialOpened;
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

            if(isLog)
            {
                Debug.Log("Request for Interstitial");
            }

            interstitial.LoadAd(createAdRequest());
        }
        else if(isLog)
        {
            Debug.Log("Provide Interstitial Id");
        }
    } 

    void RequestCrossPromo()
    {

        if(isTestAds && isLog){
            Debug.Log("CrossPromo ID: "+ gPCrossPromoID);
        }
        
      
        if(gPCrossPromoID!=string.Empty)
        {
            if (interstitialDirect != null)
            {
                interstitialDirect.Destroy();
            }
            interstitialDirect = new  InterstitialAd(gPCrossPromoID);

            // The cross-promo ad shares the interstitial handlers, so HandleInterstitialClosed
            // also hides the loading overlay after a cross-promo.
            interstitialDirect.OnAdLoaded += HandleInterstitialLoaded;
            interstitialDirect.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitialDirect.OnAdOpening += HandleInterstitialOpened;
            interstitialDirect.OnAdClosed += HandleInterstitialClosed;
            interstitialDirect.OnAdLeavingApplication += HandleInterstitialLeftApplication;

            interstitialDirect.LoadAd(createAdRequest());
            if(isLog)
            {
                Debug.Log("Request for CrossPromo");
            }
        }
        else if(isLog)
        {
            Debug.Log("Provide Cross Promotion Id");
        }
    } 

    void RequestRewardBasedVideo()
    {
        LogEvent("RewardedAd_Requested");	
        

        if(isTestAds && isLog){
            Debug.Log("RewardBasedVideo ID: "+ gPRewardedID);
        }
        
        if(gPRewardedID!=string.Empty)
        {
            // Uses the same singleton as every earlier load, so the handlers from initializeAds
            // still apply.
            rewardBasedVideo.LoadAd(createAdRequest(),gPRewardedID);
        }
        else if(isLog)
        {
            Debug.Log("Provide Rewarded Video Id");
        }
        
    } 
    
    private AdRequest createAdRequest()
    {
        if (isTestAds)
        {
            // Both branches register the simulator as a test device; test mode adds the three
            // listed device strings as given.
            return new AdRequest.Builder ()
                .AddTestDevice (AdRequest.TestDeviceSimulator)
                .AddTestDevice ("TEST_DEVICE_ID_1")
                .AddTestDevice ("TEST_DEVICE_ID_2")
                .AddTestDevice("TEST_DEVICE_ID_3")
                .Build ();
        }
        else
        {
            return new AdRequest.Builder ()
                .AddTestDevice (AdRequest.TestDeviceSimulator)
                .Build ();


        }
   

       
    }
    
    
    
    public bool ShowInterstitial(string sceneNum)
    {
        

        // Remote key example: sceneNum "3" reads "Ad_Scene_3", and a missing key gives 1. Zero
        // disables the ad, and any other value becomes showAd's adType: 1 is an interstitial, 2 a
        // cross-promo, and any other number only shows the loading overlay.
        int showAdValue = RemoteSettings.GetInt("Ad_Scene_" + sceneNum, 1);
        if (showAdValue != 0)
        {
          	// Firebase

			StartCoroutine (showAd (showAdValue));      

			LogEvent ("AdRequested_Scene_" + sceneNum);
			LogEvent ("AdRequested");

			// Set after StartCoroutine but before the coroutine's one-second wait ends, so
			// showAd's "AdShown" events still see this scene name.
			sceneNumber = sceneNum;
            // The result reflects only the remote loading setting, not whether an ad was loaded or
            // shown.
            return isShowLoading();

        }
		return false;
        
    }


    /// <summary>
    /// Unlike ShowInterstitial there is no per-scene remote gate; it always tries the cross-promo.
    /// </summary>
    public bool ShowCrossPromotion(string sceneNum)
    {
        // Firebase
       
        StartCoroutine(showAd(2));
        LogEvent("AdRequested_Scene_" + sceneNum);
        LogEvent("AdRequested");

        sceneNumber = sceneNum;
        return isShowLoading();

    }



    public void ShowCustomCP()
    {
      // Same check as ShowCustomCp: both the local flag and the remote isCpOn must be set.
      if(EnableCustomCP && RemoteAds.Instance.isCpOn)
      {
        RemoteAds.Instance.ShowCustomCP();
      }
    }

    //Show Rewarded Video Ad 
    public void ShowRewardBasedVideo()
    {
        if (!isHideAds)
        {
            
            // When nothing is loaded, noVideoAvailable runs and a new load starts so a later call
            // can succeed. HandleRewardBasedVideoClosed also reloads after each view.
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
                LogEvent("RewardedAdShown");
            }
            else
            {
                noVideoAvailable();
                RequestRewardBasedVideo();
            }
        }
        
    }


    IEnumerator showAd(int adType)
    {

        // The overlay goes up before the wait. It is hidden in HandleInterstitialClosed, so on the
        // fallback path this class does not hide it.
        RemoteAds.Instance.ShowLoading();
        yield return new WaitForSeconds(1f);

        
        if (adType == 2)
        {
            if (!isHideAds)
            {
                if (interstitialDirect != null && interstitialDirect.IsLoaded())
                {
                    
                    if(isLog)
                    {

                        print("interstitialDirect.IsLoaded");
                    }
                    interstitialDirect.Show();
                    isCPShow = true;
                    LogEvent("AdShown_Scene_" + sceneNumber);
                    LogEvent("AdShown");

                }
                else
                {
                    
                    // Falls back to the custom cross-promo only when the native ad is not ready;
                    // ShowCustomCP also requires RemoteAds.isCpOn.
                    if (EnableCustomCP)
                    {
                        ShowCustomCP();
                    }
                }

                // Reloads after every attempt, whether or not an ad was shown, so the next call
                // has a fresh ad. With isHideAds set, neither showing nor reloading happens.
                RequestCrossPromo();
                
            }
        }
        else
        {
            if (adType == 1)
            {
                if (!isHideAds)
                {
                    if (interstitial != null && interstitial.IsLoaded())
                    {
                        interstitial.Show();
                        isInterShow = true;

                        LogEvent("AdShown_Scene_" + sceneNumber);
                        LogEvent("AdShown");
                        

                    }
                    else
                    {
                        if (EnableCustomCP)
                        {
                            ShowCustomCP();
                        }

                    }

                    RequestInterstitial();
                    
                }
            }

        }

    }


    public bool  isShowLoading()
    {
         // A missing key counts as 1; only an exact 0 turns the loading step off.
         int isLoadingActive = RemoteSettings.GetInt("IsAdLoadingActive", 1);
         if(isLoadingActive == 0)
         {
             return false;
         }
         return true;
    }

    

    
    public string ShowMoreFun()
    {
        string url= string.Empty;
        // Each known account maps to a store search link. Any other account value returns an empty
        // string, and the event is logged either way; the caller must open the link.
        if (gameAccount == GameAccount.OXOAPPS)
        {
            url= "market://search?q=oxoapps&c=apps";
        }
         else if (gameAccount == GameAccount.NORBEVIO )
         {
            url= "market://search?q=NorbeVio&c=apps";
         }
         else if (gameAccount == GameAccount.SYNELIO3D)
         {
            url= "market://search?q=SYNELIO+3D+Studio+-+Free+Action+and+Simulator+Games&c=apps";
         }
         else if (gameAccount == GameAccount.HAPPYBG)
         {
            url= "market://search?q=Example+Kids+Studio&c=apps";
         }
         LogEvent("MoreFunBtnPressed");
         return url;
    }


    public string ShowRateUs()
    {
        // Builds a store details link from bundleIdentifier; the caller decides how to open it.
        string url = "market://details?id="+bundleIdentifier;
       
        LogEvent("RateUsBtnPressed");
        return url;
    }

    #region  ADMob: Banner callbacks.

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("BannerLoaded");

        // When custom banners are enabled, a loaded native banner is marked as the one in use,
        // moved to 1600,1600 and the custom banner is hidden. HandleAdOpened moves it back to
        // bannerPosition.
        if(EnableCustomBanner)
        {
            isBannerOpened = true;
            bannerView.SetPosition(1600,1600);
            HideCustomBanner();
            
        }

        if(isLog)
        {
              print("HandleAdLoaded event received.");
        }
      
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        bannerView.SetPosition(1600,1600);
        

        if (isLog)
        {
            print("HandleFailedToReceiveAd event received with message: " + args.Message);
        }


        // The two checks depend on opposite values of RemoteAds.isBannerOn, so at most one branch
        // runs. When it is on, the custom banner takes over and the native view is kept.
        if(EnableCustomBanner && RemoteAds.Instance.isBannerOn )
        {
            Debug.Log("CustomBannerCall");
            
            isBannerOpened = false;
            isBannerShowed = true;
            ShowCustomBanner();
        }
        
        // When the remote custom banner is off and the banners were not hidden on purpose, the
        // view is destroyed and ShowBanner retries after 30 s. HideBanner cancels any earlier
        // pending retry, so at most one is queued.
        if( !RemoteAds.Instance.isBannerOn && !isHideAllBanner)
        { 
            Debug.Log("AdmobBannerCall");
            HideBanner();
            Invoke("ShowBanner", 30f);

        }
       
        
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        // Restores the configured position after HandleAdLoaded or HandleAdFailedToLoad moved the
        // banner to 1600,1600.
        bannerView.SetPosition( bannerPosition);
        if (isLog)
        {
            print("HandleAdOpened event received");
        }

        
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        bannerView.SetPosition(1600,1600);
        if (isLog)
        {
            print("HandleAdClosing event received");
        }
       
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleAdClosed event received");
        }
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleAdLeftApplication event received");
        }
    }
    #endregion

    #region Interstitial callbacks

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialLoaded event received.");
        }
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
        }
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialOpened event received");
        }
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialClosing event received");
        }

        RemoteAds.Instance.HideLoading();
        
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialClosed event received");
        }

        // Closing either full-screen ad removes the loading overlay that showAd raised.
        RemoteAds.Instance.HideLoading();
        
       
          
        

    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleInterstitialLeftApplication event received");
        }

         // sceneNumber holds the scene of the latest ShowInterstitial or ShowCrossPromotion call,
         // so clicks are credited to that scene.
         LogEvent("AdClicked_Scene_" + sceneNumber);
		 LogEvent("AdClicked");
    }
    #endregion



    #region  RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoLoaded event received.");
        }

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoOpened event received");
        }
        
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoStarted event received");
        }
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoClosed event received");
        }

            // Reloads as soon as a video closes, so the next ShowRewardBasedVideo call finds one
            // ready.
            RequestRewardBasedVideo();        
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        if (isLog)
        {
            print(
                "Ad HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " Test Coins" + type);
        }
        // The reward is granted 0.3 s later through Invoke, which looks up giveRewardToUser by
        // name, so renaming that method stops rewards.
        Invoke("giveRewardToUser", 0.3f);
        
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        if (isLog)
        {
            print("HandleRewardBasedVideoLeftApplication event received");
        }

       LogEvent("RewardedAdClicked");	
    }






#endregion
    
	
	// Log Event for Firebase Analytics
	public void LogEvent(string eventString)
	{
		// Every analytics event in this class goes through here, including names built from scene
		// strings such as "AdShown_Scene_3".
		FirebaseAnalytics.LogEvent (eventString);
	}


  //Rate Us Event

  public int getRateUsFrequency ()
  {
         // Returns 4 when the remote key is absent.
         return RemoteSettings.GetInt("ShowRateUsAfterTimes", defaultValue: 4);
  }


    void giveRewardToUser()
    {
    
        
    } 

    void noVideoAvailable()
    {
      
    }

      

}
