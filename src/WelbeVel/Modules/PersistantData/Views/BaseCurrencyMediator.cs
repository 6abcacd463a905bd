/*
 * Mediator that hands the injected save/load service and currency to its BaseCurrencyView and
 * initialises the view. On removal it has the view release its subscription to the currency.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseCurrencyMediator : Mediator
    {
        [Inject]
        public ISaveLoad _saveLoad { get; set; }

        [Inject]
        public ICurrency _currency { get; set; }

        private BaseCurrencyView _view;

        public override void PreRegister()
        {
            SetView(GetComponent<BaseCurrencyView>());
        }

        public override void OnRegister()
        {
            // Both setters must run before Init, which uses the save/load service and the currency
            // straight away.
            _view.SetSaveLoad(_saveLoad);
            _view.SetCurrency(_currency);
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.CleanUp();
        }

        private void SetView(BaseCurrencyView view)
        {
            _view = view;
        }

        #region WRAPPERS

        private void onSubtractCurrency(int amount)
        {
            _view.SubstractAmount(amount);
        }

        private void onAddCurrency(int amount)
        {
            _view.AddAmount(amount);
        }

        #endregion
    }
}
