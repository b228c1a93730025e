/*
 * Shows and hides the game's own ad objects (banner, icon, cross-promotion panel, loading screen)
 * by switching their GameObjects on and off. A static accessor finds the one RemoteAds in the
 * scene for other scripts.
 */
using UnityEngine;

public class RemoteAds : MonoBehaviour
{
    [Header("Custom Ads")]
    public bool isCpOn;
    public bool isBannerOn;
    public GameObject CustomBanner;
    public GameObject CustomIcon;
    public GameObject CustomCP;
    public GameObject Loading;

    private static RemoteAds instance;

    public static RemoteAds Instance
    {
        get
        {
            // The lookup is cached, and the scene is searched again only while the cache compares
            // equal to null. Under Unity's == that includes after the cached object has been
            // destroyed.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(RemoteAds)) as RemoteAds;
            }
            return instance;
        }
    }

    public void ShowCustomBanner()
    {
        CustomBanner.SetActive(true);
    }

    public void HideCustomBanner()
    {
        CustomBanner.SetActive(false);
    }

    public void ShowCustomIcon()
    {
        CustomIcon.SetActive(true);
    }

    public void HideCustomIcon()
    {
        CustomIcon.SetActive(false);
    }

    public void ShowCustomCP()
    {
        CustomCP.SetActive(true);
    }

    public void ShowLoading()
    {
        Loading.SetActive(true);
    }

    public void HideLoading()
    {
        Loading.SetActive(false);
    }
}
