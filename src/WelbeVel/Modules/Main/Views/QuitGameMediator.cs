/*
 * Shows the quit-game notification when the view reports an Escape press, then ignores further
 * presses until EnableNotificationsSignal re-arms it. _isEnabled is the only shared state:
 * PreRegister sets it, onQuitGame clears it after dispatching, and onEnableNotification sets it
 * again.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class QuitGameMediator : Mediator
    {
        QuitGameView _view;

        bool _isEnabled;

        [Inject] public ShowNotificationSignal _showNotificationSignal { get; set; }
        [Inject] public EnableNotificationsSignal _enableNotificationsSignal { get; set; }

        public QuitGameMediator(){}

        public override void PreRegister()
        {
            SetView(GetComponent<QuitGameView>());
            _isEnabled = true;
        }

        public override void OnRegister()
        {
            _enableNotificationsSignal.AddListener(onEnableNotification);
            _view.OnQuitGame += onQuitGame;
        }

        public override void OnRemove()
        {
            _enableNotificationsSignal.RemoveListener(onEnableNotification);
            _view.OnQuitGame -= onQuitGame;
        }

        void SetView(QuitGameView view)
        {
            _view = view;
        }

        void onQuitGame()
        {
            // Clearing the flag after the dispatch means later Escape presses dispatch nothing
            // until EnableNotificationsSignal arrives.
            if (_isEnabled)
            {
                _showNotificationSignal.Dispatch(NotificationType.QuitGame);
                _isEnabled = false;
            }
        }

        void onEnableNotification()
        {
            _isEnabled = true;
        }
    }
}
