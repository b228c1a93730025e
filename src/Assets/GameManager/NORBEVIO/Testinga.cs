/*
 * Offers test hooks that each log an analytics event named after the action and forward to
 * DMAD.Instance. Start can open the mediation test suite, and two helpers step to the neighbouring
 * scene in build order.
 */
using UnityEngine;


public class Testinga : MonoBehaviour {

    public bool startMediationTest;

    public void Start()
    {
        if(startMediationTest)
        {
        ShowMediationTestSuite();
        }
	}
    private void ShowMediationTestSuite()
     {
         string appId = "YOUR_ADMOB_APP_ID";
         GoogleMobileAdsMediationTestSuite.Api.MediationTestSuite.Show(appId);
     
     }    




    public void ShowBanner()
    {
        DMAD.Instance.LogEvent("ShowBanner");
        DMAD.Instance.ShowBanner();

    }

    public void HideBanner()
    {
         DMAD.Instance.LogEvent("HideBanner");
         DMAD.Instance.HideBanner();
    }

    public void ShowInterstitial()
    {
        DMAD.Instance.LogEvent("ShowInterstitial");
        // The label "Interstitial" is used as the scene name, so the remote key read is
        // "Ad_Scene_Interstitial" and defaults to showing an interstitial.
        DMAD.Instance.ShowInterstitial("Interstitial");
    }

    public void ShowCrossPromotion()
    {
        DMAD.Instance.LogEvent("ShowCrossPromotion");
        DMAD.Instance.ShowCrossPromotion("CP");
    }




    public void ShowRewardBasedVideo()
    {
        DMAD.Instance.LogEvent("ShowRewardBasedVideo");
        DMAD.Instance.ShowRewardBasedVideo();
    }

    
    public void ShowCustomCP()
    {
        
        DMAD.Instance.LogEvent("ShowCustomCP");
        DMAD.Instance.ShowCustomCP();
    }

    public void ShowCustomBanner()
    {
        
        
        DMAD.Instance.LogEvent("ShowCustomBanner");
        DMAD.Instance.ShowCustomBanner(); 
    }

    public void ShowCustomIcon()
    {
        
        
        DMAD.Instance.LogEvent("ShowCustomIcon");
        DMAD.Instance.ShowCustomMoreFun(); 
    }

    public void HideCustomBanner()
    {
        
        DMAD.Instance.LogEvent("HideCustomBanner");
        DMAD.Instance.HideCustomBanner();
    }

    public void HideCustomIcon()
    {
        
        DMAD.Instance.LogEvent("HideCustomIcon");
        DMAD.Instance.HideCustomMoreFun();
    }


     public void nextLevel()
     {
         // Depends on the scene order in build settings; from the last scene there is no next
         // index to load, and backLevel has the same limit at the first scene.
         Application.LoadLevel(Application.loadedLevel+1);
     }

     public void backLevel()
     {
         Application.LoadLevel(Application.loadedLevel-1);
     }


}
