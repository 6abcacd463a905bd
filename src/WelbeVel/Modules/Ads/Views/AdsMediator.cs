/*
 * Connects the shared ShowAdsSignal to an AdsView on the same GameObject. Each dispatch loads the
 * "Loading" scene additively, waits 0.2 seconds, then asks the view to show an ad. The listener is
 * added on register and removed on remove, so a destroyed mediator stops reacting.
 */
using System.Collections;
using UnityEngine;
using WelbeVel.Modules.Ads.Config;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Ads.Views
{
    public class AdsMediator : Mediator
    {
        private AdsView _view;

        [Inject]
        public ShowAdsSignal _showAdsSignal { get; set; }

        public AdsMediator()
        {
        }

        /// <summary>
        /// The view must be set here, before OnRegister calls Init on it; without an AdsView
        /// component _view is null and OnRegister throws.
        /// </summary>
        public override void PreRegister()
        {
            SetView(this.GetComponent<AdsView>());
        }

        public override void OnRegister()
        {
            _showAdsSignal.AddListener(onShowAdsSignal);
            _view.Init();
        }


        public override void OnRemove()
        {
            _showAdsSignal.RemoveListener(onShowAdsSignal);
            _view.CleanUp();
        }

        private void SetView(AdsView view)
        {
            _view = view;
        }


        private void onShowAdsSignal(AdType adType)
        {
            Debug.Log("On Show Ad Requested of type : " + adType);
            StartCoroutine(LoadAdvert());
        }

        /// <summary>
        /// The wait gives the additively loaded scene time to come up before ShowAd runs; ShowAd
        /// throws when no IShowAd was found.
        /// </summary>
        IEnumerator LoadAdvert()
        {
            Application.LoadLevelAdditive("Loading");
            yield return new WaitForSeconds(0.2f);
            _view.ShowAd();
        }
    }
}
