/*
 * Integer currency with a name, bounds and an unlimited mode, raising OnCurrencyChanged with the
 * new amount after each change. AddAmount and SubtractAmount clamp the amount into the range from
 * MinAmount to MaxAmount. SetCurrentAmount stores its argument as given. In unlimited mode the
 * amount is set to MaxAmount when the mode is switched on and after every positive amount is
 * spent.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Config
{
    [Serializable]
    public class Currency : ICurrency
    {
        public event System.Action<int> OnCurrencyChanged;

        private int _currentAmount;
        private int _minAmount;
        private int _maxAmount;
        private bool _unlimitedMode;
        private string _currencyName = string.Empty;

        public string Name
        {
            get
            {
                return _currencyName;
            }
        }

        public int Amount
        {
            get
            {
                return _currentAmount;
            }
        }

        public int MinAmount
        {
            get
            {
                return _minAmount;
            }
        }

        public int MaxAmount
        {
            get
            {
                return _maxAmount;
            }
        }

        #region CONSTRUCTORS

        public Currency(string name, int min, int max, bool unlimitedMode)
        {
            SetCurrencyName(name);
            SetMinAmount(min);
            SetMaxAmount(max);
            // Called after the bounds are set, so switching unlimited mode on fills up to the
            // maximum given here.
            SetUnlitimedMode(unlimitedMode);
        }

        #endregion

        #region WRAPPERS

        private void onCurrencyChanged(int currentAmount)
        {
            if (this.OnCurrencyChanged != null)
            {
                this.OnCurrencyChanged(currentAmount);
            }
        }


        #endregion

        #region METHODS
        private void ClampCurrency()
        {
            // Example with min 0 and max 999: an amount of 1010 becomes 999, and -10 becomes 0.
            this._currentAmount = Mathf.Clamp(this._currentAmount, this._minAmount, this._maxAmount);
        }

        public void SetMinAmount(int min)
        {
            _minAmount = min;
        }

        public void SetMaxAmount(int max)
        {
            _maxAmount = max;
        }

        public void SetCurrencyName(string name)
        {
            _currencyName = name;
        }

        public void SetCurrentAmount(int amount)
        {
            _currentAmount = amount;
            onCurrencyChanged(_currentAmount);
        }

        public void SetUnlitimedMode(bool unlimitedMode)
        {
            _unlimitedMode = unlimitedMode;

            // Switching the mode off leaves the amount unchanged and raises no event.
            if (_unlimitedMode)
            {
                AdjustCurrencyToMaxAmount();
                onCurrencyChanged(_currentAmount);
            }
        }

        public void AddAmount(int amount)
        {
            _currentAmount += amount;
            ClampCurrency();
            onCurrencyChanged(_currentAmount);
        }

        public void SubtractAmount(int amount)
        {
            _currentAmount -= amount;

            // Example in unlimited mode with max 500: spending 30 from 500 gives 470, then the
            // amount is set back to 500, so the event reports 500. Negative amounts skip the
            // refill and only raise the total up to the clamp.
            if (amount > 0)
            {
                if (_unlimitedMode)
                {
                    AdjustCurrencyToMaxAmount();
                }
            }

            ClampCurrency();
            onCurrencyChanged(_currentAmount);
        }

        private void AdjustCurrencyToMaxAmount()
        {
            _currentAmount = _maxAmount;
        }
        #endregion
    }
}
