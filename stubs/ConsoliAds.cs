// Stand-in for the ConsoliAds ad service (not rebuilt): no ad is fetched or shown; it prints what it would
// show and log, tells its listeners which interstitial was watched, and gives the settings (support address,
// links) that scene 0's ad object holds.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    static ConsoliAds instance;
    bool bannerShown;

    public string supportEmail;
    public string moreFunURL;
    public string rateUsURL;

    /// <summary>Told the index of each interstitial once it has been watched and closed.</summary>
    public event Action<int> onInterstitialClosed;

    /// <summary>The first ad object lives across scenes; a later copy destroys itself.</summary>
    public static ConsoliAds Instance
    {
        get
        {
            if (instance == null)
            {
                new GameObject("ConsoliAds").AddComponent<ConsoliAds>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner(int index)
    {
        if (!bannerShown)
        {
            Debug.Log("Ads: banner shown");
        }
        bannerShown = true;
    }

    public void HideBanner()
    {
        if (bannerShown)
        {
            Debug.Log("Ads: banner hidden");
        }
        bannerShown = false;
    }

    public void ShowInterstitial(int index)
    {
        Debug.Log("Ads: interstitial " + index + " shown and closed");
        onInterstitialClosed?.Invoke(index);
    }

    public void LogScreen(string screen) { Debug.Log("Ads: screen " + screen); }

    public void LogEvent(string category, string screen, string action, int value)
    {
        Debug.Log("Ads: event " + category + " " + screen + " " + action);
    }

    public string MoreFunURL() { return moreFunURL; }

    public string RateUsURL() { return rateUsURL; }
}
