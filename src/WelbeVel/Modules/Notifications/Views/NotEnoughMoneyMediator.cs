/*
 * Mediator for the not-enough-money popup. It reacts to ShowNotificationWithConfigurationSignal
 * only for NoMoney, writes the configured title and question, and shows the view when _isEnabled
 * is set. Button labels in the configuration are ignored. The typed view comes from injection,
 * while the base keeps its own reference from GetComponent.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Notifications.Config;

    public class NotEnoughMoneyMediator : BaseNotificationMediator {

        [Inject]
        public NotEnoughMoneyView _view { get; set; }

        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

        public NotEnoughMoneyMediator() {
        }

        public override void OnRegister() {
            _showNotificationWithConfigurationSignal.AddListener(onShowNotification);
            base.OnRegister();
        }

        public override void OnRemove() {
            _showNotificationWithConfigurationSignal.RemoveListener(onShowNotification);
            base.OnRemove();
        }

        private void onShowNotification(NotificationType notificationType, NotificationConfiguration configuration) {
            if (notificationType != NotificationType.NoMoney) {
                return;
            }

            string title = configuration.TitleLabel;
            string question = configuration.QuestionLabel;

            SetTitleLabel(title);
            SetQuestionLabel(question);

            // The view's own type check repeats the NoMoney filter.
            if (_isEnabled) {
                _view.Show(notificationType);
            }
        }
    }
}
