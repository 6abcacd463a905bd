/*
 * Buy-item popup view that raises OnItemBought with true when yes is pressed, and with false when
 * the close or no button closes the popup.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;

    public class BuyItemView : BaseNotificationView {
        
        public event Action<bool> OnItemBought; 
        
        public BuyItemView() {
        }

        internal override void Init() {
            base.Init();

            // The yes button closes through onYes, so that it reports bought alone.
            if (_yesButton != null) {
                _yesButton.onClick.RemoveListener(onClose);
            }
        }

        /// <summary>
        /// base.onClose hides the popup without raising the event, so a yes press reports true
        /// exactly once.
        /// </summary>
        protected override void onYes() {
            base.onClose();
            OnItemBoughtSignalOnNext(true);
        }

        protected override void onNo() { 
        }

        protected override void onClose() {
            base.onClose();
            OnItemBoughtSignalOnNext(false);
        }

        private void OnItemBoughtSignalOnNext(bool isBought) {
            if (OnItemBought != null) OnItemBought(isBought);
        }
    }
}
