/*
 * Stores an ad-removal purchase flag in PlayerPrefs. When ads have not been removed, it asks
 * AdsHandler to load an ad and then raises OnAdRequested.
 */
using System;

using WelbeVel.Modules.Ads.Config;
using UnityEngine;

public class WelbeVelSystem : MonoBehaviour, IShowAd
{
    private const string ADREMOVAL_KEY = "AdRemoval_Key";

    public static bool IsAdRemovalBought
    {
        get
        {
            // Any stored value other than 0 counts as bought, and a missing key reads as 0, so not
            // bought.
            return PlayerPrefs.GetInt(ADREMOVAL_KEY, 0) == 0 ? false : true;
        }
        set
        {
            PlayerPrefs.SetInt(ADREMOVAL_KEY, value == false ? 0 : 1);
        }
    }

    public event Action OnAdRequested;

    public void ShowAd()
    {
        if (IsAdRemovalBought)
            return;

        AdsHandler.Instance.LoadAd();
        onAdRequested();
    }

    private void onAdRequested()
    {
        if (OnAdRequested != null)
        {
            OnAdRequested();
        }
    }
}
