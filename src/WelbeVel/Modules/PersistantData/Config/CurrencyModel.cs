/*
 * Holds a single integer amount and raises OnCurrentAmountChanged each time the amount is set,
 * even to the same value. No bounds are applied to the amount.
 */
namespace WelbeVel.Modules.PersistantData.Config
{
    public class CurrencyModel : ICurrencyModel
    {
        public event System.Action<int> OnCurrentAmountChanged;

        private int _currentAmount;

        public int CurrentAmount
        {
            get
            {
                return _currentAmount;
            }
        }

        #region METHODS

        public void SetCurrentAmount(int amount)
        {
            _currentAmount = amount;
            onCurrentAmountChanged(_currentAmount);
        }

        #endregion

        #region WRAPPERS

        /// <summary>
        /// The event is skipped when nothing is subscribed.
        /// </summary>
        private void onCurrentAmountChanged(int amount)
        {
            if (this.OnCurrentAmountChanged != null)
            {
                this.OnCurrentAmountChanged(amount);
            }
        }

        #endregion
    }
}
