/*
 * Quit-confirmation notification. Closing runs the base close handling and then raises OnClose,
 * while confirming quits the application without calling the base confirm handling.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using System;
    using UnityEngine;

    public class QuitGameNotificationView : BaseNotificationView {

        public event Action OnClose;

        public QuitGameNotificationView() {
        }

        protected override void onClose() {
            base.onClose();

            if (OnClose != null) {
                OnClose();
            }
        }

        protected override void onYes() {
            Application.Quit();
        }
    }
}
