/*
 * View holding a reference to another component that implements IShowAd. Init resolves it from the
 * assigned target's GameObject, and ShowAd delegates to it. With no target assigned, or no IShowAd
 * on it, ShowAd throws.
 */
using System;
using UnityEngine;
using WelbeVel.Modules.Ads.Config;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Ads.Views
{
    public class AdsView : View
    {
        IShowAd _showAds;

        [SerializeField, Header("Script wich implements IShowAd")]
        MonoBehaviour _showAdTarget;

        internal void Init()
        {
            // GetComponent looks on the target's GameObject, so any component there implementing
            // IShowAd is used, not necessarily the assigned one.
            if(_showAdTarget != null)
            {
                SetIShowAds(_showAdTarget.GetComponent<IShowAd>());
            }
        }


        internal void CleanUp()
        {
            
        }

        internal void ShowAd()
        {
            if (_showAds != null)
            {
                _showAds.ShowAd();
            }
            // Reached only when Init found nothing, including when Init was never called.
            if(_showAds == null)
                throw new Exception("Could not find any _showAds. Are you sure you have filled the _showAdTarget variable in the inspector of the AdView.cs in the Ad Module?");
        }

        private void SetIShowAds(IShowAd showAds)
        {
            _showAds = showAds;
        }
    }
}
