namespace WelbeVel.Modules.Notifications.Views {
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;

    public class BuyItemView : BaseNotificationView {
        
        public event Action<bool> OnItemBought; 
        
        public BuyItemView() {
        }

        protected override void onYes() {
            OnItemBoughtSignalOnNext(true);
        }

        protected override void onNo() { 
            onClose();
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
