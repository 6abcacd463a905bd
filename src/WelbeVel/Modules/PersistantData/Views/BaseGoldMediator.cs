/*
 * Mediator that keeps a BaseGoldView in step with the injected currency. It gives the view the
 * currency's bounds, initialises it, shows the current amount, and then forwards each currency
 * change to the view. A press of the view's store button dispatches ShowIAPStoreSignal.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseGoldMediator : Mediator
    {
        [Inject]
        public ICurrency _model { get; set; }

        [Inject]
        public ShowIAPStoreSignal _showIAPStoreSignal { get; set; }

        private BaseGoldView _view;

        public override void PreRegister()
        {
            SetView(GetComponent<BaseGoldView>());
        }

        public override void OnRegister()
        {
            _model.OnCurrencyChanged += onCurrencyChanged;
            _view.OnClickStoreButton += onClickStoreButton;
            // Bounds are set before Init, and the current amount is pushed right after it, so the
            // view shows a value without waiting for the first change.
            _view.SetMinValue(_model.MinAmount);
            _view.SetMaxValue(_model.MaxAmount);
            _view.Init();
            _view.onGoldChanged(_model.Amount);
        }

        public override void OnRemove()
        {
            _model.OnCurrencyChanged -= onCurrencyChanged;
            _view.OnClickStoreButton -= onClickStoreButton;
            _view.CleanUp();
        }

        private void SetView(BaseGoldView view)
        {
            _view = view;
        }

        #region WRAPPERS

        private void onCurrencyChanged(int gold)
        {
            Debug.Log("@BaseGoldMediator - onCurrencyChanged : " + gold);

            _view.onGoldChanged(gold);
        }

        private void onClickStoreButton()
        {
            _showIAPStoreSignal.Dispatch();
        }

        #endregion
    }
}
