/*
 * Shows a gold amount as text and as a fill bar, and relays clicks on an optional store button as
 * a plain C# event. SetMinValue and SetMaxValue only store bounds; they take effect on the next
 * onGoldChanged, which builds a Progress from the minimum, maximum and new amount and uses its
 * ProgressValue as the bar fill. Init and CleanUp add and remove the same button listener, so they
 * are meant to be called in pairs.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace WelbeVel.Modules.PersistantData.Views {
    public class BaseGoldView : View {

        public event System.Action OnClickStoreButton;
        #region Data

        private int _gold;
        private int _minGold;
        private int _maxGold = 1;

        private Progress _progress;

        [SerializeField]
        [Header("Store Button")]
        private Button _storeButton;

        [Header("Gold Text")]
        [SerializeField]
        private Text _goldText;

        [Header("Gold Bar")]
        [SerializeField]
        private Image _goldBar;
        #endregion

        internal virtual void Init() {
            if (_storeButton != null) {
                _storeButton.onClick.AddListener(onClickStoreButton);
            }
        }

        internal virtual void CleanUp() {
            if (_storeButton != null) {
                _storeButton.onClick.RemoveListener(onClickStoreButton);
            }
        }

        internal virtual void onGoldChanged(int gold) {
            _gold = gold;

            _progress = new Progress(_minGold, _maxGold, _gold);

            SetGoldText(_gold.ToString());
            SetGoldBarValue(_progress.ProgressValue);
        }

        internal void SetMinValue(int min) {
            _minGold = min;
        }

        internal void SetMaxValue(int max) {

            _maxGold = max;

        }
        #region Callbacks
        /// <summary>
        /// Raises the event only when something has subscribed, so a click with no listener does
        /// nothing.
        /// </summary>
        private void onClickStoreButton() {
            if (OnClickStoreButton != null) {
                OnClickStoreButton();
            }
        }

        #endregion

        #region Setter

        /// <summary>
        /// Each setter skips an unassigned inspector reference, so the view works with only some of
        /// its widgets set.
        /// </summary>
        private void SetGoldText(string text) {
            if (_goldText != null) {
                _goldText.text = text;
            }
        }

        private void SetGoldBarValue(float value) {
            if (_goldBar != null) {
                _goldBar.fillAmount = value;
            }
        }

        #endregion
    }
}
