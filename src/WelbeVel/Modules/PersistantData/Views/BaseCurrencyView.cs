/*
 * Persists a currency through ISaveLoad and keeps a local copy of its amount. Init builds the save
 * keys, subscribes to the currency, loads the stored amount and mode, and pushes the amount into
 * the currency. From then on, every OnCurrencyChanged updates the local copy, re-raises the event
 * and saves both keys.
 */
using UnityEngine;
using System;
using System.Text;

using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseCurrencyView : View
    {
        public event Action<int> OnCurrencyChanged;

        private const string SAVE_PREFIX = "CURRENCY_";

        //MODEL
        private ICurrencyModel _model;
        private ICurrency _currency;
        private ISaveLoad _saveLoad;

        //FIELDS
        private int _currentAmount;
        private int _minAmount;
        private int _maxAmount;
        private bool _unlimitedMode;

        //SAVE KEYS
        private string _currencyAmountKey = string.Empty;
        private string _unlimitedModeKey = string.Empty;

        //VARIABLES
        private string _currencyName = string.Empty;

        //GETTERS
        public int CurrentAmount
        {
            get
            {
                return _currentAmount;
            }
        }

        #region SETUP

        /// <summary>
        /// SetSaveLoad and SetCurrency must have been called before this runs.
        /// </summary>
        internal void Init()
        {
            // Each key is SAVE_PREFIX, then _currencyName, then the suffix passed in.
            _currencyAmountKey = BuildKey("_Amount");
            _unlimitedModeKey = BuildKey("_UnlimitedMode");

            // Subscribed before Load, so a stored unlimited mode that refills the currency already
            // updates _currentAmount and saves through onCurrencyChanged.
            _currency.OnCurrencyChanged += onCurrencyChanged;

            Load();
            // Pushes _currentAmount into the currency: the loaded value, or the maximum if
            // unlimited mode filled it. The resulting change event saves the amount again.
            _currency.SetCurrentAmount(_currentAmount);
        }

        #endregion

        #region CLEAN UP

        internal virtual void CleanUp()
        {
            _currency.OnCurrencyChanged -= onCurrencyChanged;
        }

        #endregion


        #region SETTERS

        internal virtual void SetCurrency(ICurrency currency)
        {
            _currency = currency;
        }

        #endregion

        #region METHODS

        internal void AddAmount(int amount)
        {
            _currency.AddAmount(amount);
        }

        internal void SubstractAmount(int amount)
        {
            _currency.SubtractAmount(amount);
        }

        internal void SetUnlimitedMode(bool state)
        {
            _unlimitedMode = state;
            _currency.SetUnlitimedMode(_unlimitedMode);
            Save();
        }

        internal void Save()
        {
            _saveLoad.SetInt(_currencyAmountKey, _currentAmount);
            _saveLoad.SetBoolean(_unlimitedModeKey, _unlimitedMode);
        }

        internal void Load()
        {
            // A missing key loads as 0.
            _currentAmount = _saveLoad.GetInt(_currencyAmountKey, 0);
            // This also saves, because SetUnlimitedMode writes both keys.
            SetUnlimitedMode(_saveLoad.GetBoolean(_unlimitedModeKey));
        }

        internal void SetSaveLoad(ISaveLoad saveLoad)
        {
            _saveLoad = saveLoad;
        }

        #endregion

        #region WRAPPERS

        private void onCurrencyChanged(int amount)
        {
            _currentAmount = amount;
            if (this.OnCurrencyChanged != null)
            {
                this.OnCurrencyChanged(_currentAmount);
            }
            Save();
        }

        private string BuildKey(string key)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SAVE_PREFIX);
            builder.Append(_currencyName);
            builder.Append(key);
            return builder.ToString();
        }

        #endregion
    }
}
