/*
 * Distinct view type so that the context can bind the not-enough-money mediator to it.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;

    public class NotEnoughMoneyView : BaseNotificationView {

        public NotEnoughMoneyView() {
        }
    }
}
