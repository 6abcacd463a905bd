/*
 * Mediator for the buy-item popup. It fills and shows the popup from a
 * ShowNotificationWithConfigurationSignal carrying labels, and relays the view's result as a
 * ReportItemBoughtSignal. It keeps its own typed BuyItemView reference beside the base view
 * reference, both looked up on this GameObject.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Notifications.Config;

    public class BuyItemMediator : BaseNotificationMediator {

        [Inject]
        public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

        [Inject]
        public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; } 

        private BuyItemView _view;

        public BuyItemMediator() {
        }

        public override void PreRegister() {
            base.PreRegister();
            _view = GetComponent<BuyItemView>();
        }

        /// <summary>
        /// OnItemBought is hooked after base.OnRegister, so the view's Init has already wired its
        /// buttons.
        /// </summary>
        public override void OnRegister() {
            _showNotificationWithConfigurationSignal.AddListener(onShowNotification);
            base.OnRegister();
            _view.OnItemBought += OnReportItemBought;
        }

        public override void OnRemove() {
            _showNotificationWithConfigurationSignal.RemoveListener(onShowNotification);
            base.OnRemove();
            _view.OnItemBought -= OnReportItemBought;
        }

        /// <summary>
        /// Ignores every type but BuyItem. Title and question are always written. Each button label
        /// is written only when it differs from NotificationConfiguration.NOTSETVALUE, so an unset
        /// label keeps whatever text the button last had.
        /// </summary>
        private void onShowNotification(NotificationType notificationType, NotificationConfiguration configuration) {
            if (notificationType != NotificationType.BuyItem) {
                return;
            }

            string title        = configuration.TitleLabel;
            string question     = configuration.QuestionLabel;
            string yesButton    = configuration.YesButtonLabel;
            string noButton     = configuration.NoButtonLabel;
            string closeButton  = configuration.CloseButtonLabel;

            object[] parameters = configuration.ExtraParameters;

            int index = 0;

            if (parameters != null && parameters.Length > 0) {
                index = (int) parameters[0]; 
            }

            SetTitleLabel(title);
            SetQuestionLabel(question);

            //Manage Button Labels 
            if (yesButton != NotificationConfiguration.NOTSETVALUE) { 
                SetYesButtonLabel(yesButton);
            } 

            if (noButton != NotificationConfiguration.NOTSETVALUE) {
                SetNoButtonLabel(noButton);
            }

            if (closeButton != NotificationConfiguration.NOTSETVALUE) {
                SetCloseButtonLabel(closeButton);
            }

            // Shows through the typed view, still gated by _isEnabled and by the view's own type
            // check.
            if (_isEnabled) {
                _view.Show(notificationType);
            }
        }

        /// <summary>
        /// Receives true for the yes button and false for the close or no button.
        /// </summary>
        private void OnReportItemBought(bool isBought) {
            _reportItemBoughtSignal.Dispatch(isBought);
        }
    }
}
