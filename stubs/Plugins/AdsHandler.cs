// Stand-in for the ad network plug-in's AdsHandler (no ad service here): it logs what the network would do.
using UnityEngine;

public class AdsHandler
{
    public static AdsHandler Instance { get; } = new AdsHandler();

    public void LoadAd()
    {
        Debug.Log("AdsHandler: an interstitial ad would be loaded and shown now.");
    }

    public void HideBannerAd()
    {
        Debug.Log("AdsHandler: the banner ad would be hidden now.");
    }
}
