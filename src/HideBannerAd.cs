/*
 * Hides the banner ad through the AdsHandler singleton when this object starts.
 */
using UnityEngine;

public class HideBannerAd : MonoBehaviour {

    void Start () {
        AdsHandler.Instance.HideBannerAd();
    }
}
