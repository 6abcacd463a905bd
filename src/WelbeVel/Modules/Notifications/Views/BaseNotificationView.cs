/*
 * Base UI behaviour for one notification popup. It owns the popup object, its labels and buttons,
 * an optional canvas handler and an optional animation collection. Init wires the buttons and
 * hides everything. Show and Hide act only when the given type matches the serialized
 * _notificationType. CleanUp removes the button listeners that Init added. Every reference is
 * optional; a missing one makes the related step a no-op.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;
    using WelbeVel.Modules.Notifications.Config;

    public class BaseNotificationView : View {

        #region VARIABLES

        private ICanvasHandler _canvas = null;
        private ICollectionAnimations _collectionAnimations = null;

        /// <summary>
        /// Show and Hide compare against this, so many views can share one signal and only the
        /// matching one reacts.
        /// </summary>
        [SerializeField]
        [Header("The notification type")]
        protected NotificationType _notificationType;

        [Header("The notification object")]
        [SerializeField]
        protected GameObject _notificationObject = null;

        [Header("The title label")]
        [SerializeField]
        protected Text _titleLabel = null; 

        [Header("The question label")]
        [SerializeField]
        protected Text _questionLabel = null;

        [Header("The close button")]
        [SerializeField]
        protected Button _closeButton = null;

        [Header("The yes button")]
        [SerializeField]
        protected Button _yesButton = null;

        [Header("The no button")]
        [SerializeField]
        protected Button _noButton = null;

        [Header("The canvas handler")]
        [SerializeField]
        protected GameObject _canvasHandler = null;

        [Header("The collection animations handler")]
        [SerializeField]
        protected GameObject _collectionAnimationHandler = null;

        #endregion
        
        #region PUBLIC_INTERFACE
            
        /// <summary>
        /// Every button closes the popup, and yes and no also call their hooks. onClose is added
        /// first, so it runs before onYes or onNo. The canvas and animation interfaces are resolved
        /// here, not in Awake, so they stay null until the mediator registers.
        /// </summary>
        internal virtual void Init() {

            if (_closeButton != null) {
                _closeButton.onClick.AddListener(onClose);
            }

            if (_yesButton != null) {
                _yesButton.onClick.AddListener(onClose);
                _yesButton.onClick.AddListener(onYes);
            }

            if (_noButton != null) {
                _noButton.onClick.AddListener(onClose);
                _noButton.onClick.AddListener(onNo);
            }

            if (_canvasHandler != null) { 
                _canvas = _canvasHandler.GetComponent<ICanvasHandler>();
            }

            if (_collectionAnimationHandler != null) {
                _collectionAnimations = _collectionAnimationHandler.GetComponent<ICollectionAnimations>();
            }

            // Starts hidden whatever active state the object had in the scene.
            SetCanvasState(false);
            SetState(false);
        }

        /// <summary>
        /// Removes exactly the listeners Init added. Removing a listener that is absent does
        /// nothing, so a subclass that already removed one stays consistent.
        /// </summary>
        internal virtual void CleanUp() {

            if (_closeButton != null) {
                _closeButton.onClick.RemoveListener(onClose);
            }

            if (_yesButton != null) {
                _yesButton.onClick.RemoveListener(onClose);
                _yesButton.onClick.RemoveListener(onYes);
            }

            if (_noButton != null) {
                _noButton.onClick.RemoveListener(onClose);
                _noButton.onClick.RemoveListener(onNo);
            }
        }

        internal virtual void SetTitleLabel(string text) { 
            if (_titleLabel != null) { 
                _titleLabel.text = text;
            }
        }

        internal virtual void SetQuestionLabel(string text) {
            if (_questionLabel != null) {
                _questionLabel.text = text;
            }
        }

        internal virtual void SetCloseButtonLabel(string text) { 
            SetButtonLabel(_closeButton, text);
        }

        internal virtual void SetYesButtonLabel(string text) {
            SetButtonLabel(_yesButton, text);
        }

        internal virtual void SetNoButtonLabel(string text) {
            SetButtonLabel(_noButton, text);
        }

        /// <summary>
        /// Example: a view set to NoMoney that is given LevelUp returns at once. On a match,
        /// animations are reset before the object is activated and started again after, so each
        /// showing replays from the start.
        /// </summary>
        internal virtual void Show(NotificationType notificiationType) {

            if (!_notificationType.Equals(notificiationType)) {
                return;
            }

            if (_collectionAnimations != null) {
                _collectionAnimations.ResetAnimations();
            }

            SetState(true);
            SetCanvasState(true);

            if (_collectionAnimations != null) {
                _collectionAnimations.Init(99, 1.0f);
            }
        }

        internal virtual void Hide(NotificationType notificiationType) {

            if (!_notificationType.Equals(notificiationType)) {
                return;
            }

            SetState(false);
            SetCanvasState(false);
        }

        #endregion

        #region PROTECTED_INTERFACE

        /// <summary>
        /// Writes to the first Text found on the button or its children; a button without one is
        /// left unchanged.
        /// </summary>
        protected virtual void SetButtonLabel(Button button, string text) {

            if (button == null) {
                return;
            }

            Text buttonLabel = button.GetComponentInChildren<Text>();

            if (buttonLabel != null) {
                buttonLabel.text = text;
            }
        }

        protected virtual void onClose() {
            SetCanvasState(false);
            SetState(false);
        }

        protected virtual void onYes() { 
        }

        protected virtual void onNo() {
        }

        protected virtual void SetState(bool state) {
            if (_notificationObject != null) {
                _notificationObject.SetActive(state);
            }
        }

        /// <summary>
        /// With no canvas handler resolved this does nothing, so popups without one rely on
        /// SetState alone.
        /// </summary>
        protected virtual void SetCanvasState(bool state) {
            if (_canvas == null) {
                return;
            }

            if (state) { 
                _canvas.Enable();
            }

            if (!state) {
                _canvas.Disable();
            }
        }
        #endregion
    }
}
