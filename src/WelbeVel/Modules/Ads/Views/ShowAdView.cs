/*
 * Turns a button click into an OnShowAd event carrying AdType.User. Init attaches the click
 * listener and CleanUp detaches it, so they must be called in pairs; a second Init would add a
 * second listener. An unassigned button makes either one throw.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Ads.Config;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Ads.Views
{
    public class ShowAdView : View
    {
        [SerializeField, Header("The Button To Show An Ad")]
        Button _showAdButton;

        internal void Init()
        {
            _showAdButton.onClick.AddListener(onClick);
        }

        public event Action<AdType> OnShowAd;



        internal void CleanUp()
        {
            _showAdButton.onClick.RemoveListener(onClick);
        }


        void onClick()
        {
            onShowAd();
        }

        void onShowAd()
        {
            // With no subscribers the click is ignored instead of throwing.
            if (OnShowAd != null)
            {
                OnShowAd(AdType.User);
            }
        }
    }
}
