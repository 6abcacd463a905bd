/*
 * Shared mediator logic bound to the BaseNotificationView on this GameObject. It initialises the
 * view on registration, cleans it up on removal, and forwards show, hide and label calls to it.
 * Subclasses subscribe to their own signals and route them through these protected helpers.
 * _isEnabled lets a subclass suppress showing without unsubscribing.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Notifications.Config;

    public class BaseNotificationMediator : Mediator {

		[Inject] public ShowNotificationSignal _showNotificationSignal { get; set; }

        private BaseNotificationView _view;
        /// <summary>
        /// When false, onShow leaves the view hidden; hide and label calls still go through.
        /// </summary>
        protected bool _isEnabled = true;

        public BaseNotificationMediator() {
        }

        /// <summary>
        /// Runs before OnRegister; subclasses call base first so _view is set by the time Init
        /// runs.
        /// </summary>
        public override void PreRegister() {
            SetView(GetComponent<BaseNotificationView>());
        }

        public override void OnRegister() {
            _view.Init();
        }

        public override void OnRemove() {
            _view.CleanUp();
        }

        private void SetView(BaseNotificationView view) {
            _view = view;
        }

        /// <summary>
        /// There is no type check here, because the view's Show ignores any type other than its
        /// own, so passing any type is harmless.
        /// </summary>
        protected virtual void onShow(NotificationType notificationType) {
            if (_isEnabled) { 
                _view.Show(notificationType);
            }
        }

        protected virtual void onHide(NotificationType notificationType) {
            _view.Hide(notificationType);
        }

        protected virtual void SetTitleLabel(string text) {
            _view.SetTitleLabel(text);
        }

        protected virtual void SetQuestionLabel(string text) {
            _view.SetQuestionLabel(text);
        }

        protected virtual void SetCloseButtonLabel(string text) {
            _view.SetCloseButtonLabel(text);
        }

        protected virtual void SetYesButtonLabel(string text) {
            _view.SetYesButtonLabel(text);
        }

        protected virtual void SetNoButtonLabel(string text) {
            _view.SetNoButtonLabel(text);
        }

        protected virtual void onShow() { 
        }
    }
}
