/*
 * Mediator for a ShowAdView on the same GameObject, holding the shared ShowAdsSignal. onShowAd
 * forwards an ad type to that signal, which AdsMediator handles.
 */
using UnityEngine;
using WelbeVel.Modules.Ads.Config;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Ads.Views
{
    public class ShowAdMediator : Mediator
    {
        private ShowAdView _view;

        [Inject]
        public ShowAdsSignal ShowAdsSignal { get; set; }

        public ShowAdMediator()
        {
        }

        public override void PreRegister()
        {
            SetView(this.GetComponent<ShowAdView>());
        }

        public override void OnRegister()
        {
            _view.OnShowAd += onShowAd;
            _view.Init();
            base.OnRegister();
        }


        public override void OnRemove()
        {
            _view.OnShowAd -= onShowAd;
            _view.CleanUp();
            base.OnRemove();
        }

        void SetView(ShowAdView view)
        {
            _view = view;
        }


        /// <summary>
        /// Dispatches to the cross-context signal, so listeners in AdsContext receive the ad type.
        /// </summary>
        void onShowAd(AdType adType)
        {
            ShowAdsSignal.Dispatch(adType);
        }
    }
}
