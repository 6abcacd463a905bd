/*
 * Mediator for the quit-game popup. After showing a QuitGame notification it sets _isEnabled
 * false, so this mediator shows nothing more until the view's OnClose fires. That event dispatches
 * EnableNotificationsSignal and re-enables it.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using strange.extensions.mediation.impl;
    using WelbeVel.Modules.Notifications.Config;

    public class QuitGameNotificationMediator : BaseNotificationMediator {

        [Inject] 
        public EnableNotificationsSignal _enableNotificationsSignal { get; set; }

        private QuitGameNotificationView _view;

        public QuitGameNotificationMediator() {
        }

        public override void PreRegister() {
            base.PreRegister();
            _view = GetComponent<QuitGameNotificationView>();
        }

        public override void OnRegister() {
            _showNotificationSignal.AddListener(onShow);
            base.OnRegister();
            _view.OnClose += onClose;
        }

        public override void OnRemove() {
            _showNotificationSignal.RemoveListener(onShow);
            base.OnRemove();
            _view.OnClose -= onClose;
        }

        /// <summary>
        /// base.onShow runs first, so the QuitGame popup itself appears before the flag blocks
        /// later calls. _isEnabled belongs to this mediator only, so other mediators are
        /// unaffected.
        /// </summary>
        protected override void onShow(NotificationType notificationType) {
            base.onShow(notificationType);
            if (notificationType == NotificationType.QuitGame) {
                _isEnabled = false;
            }
        }

        private void onClose() { 
            _enableNotificationsSignal.Dispatch();
            _isEnabled = true;
        }
    }
}
