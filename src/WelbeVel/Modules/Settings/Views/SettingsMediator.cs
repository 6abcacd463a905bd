/*
 * Shows and hides the SettingsView in response to the shared show and hide signals. PreRegister
 * stores the view before OnRegister uses it. OnRegister adds both listeners and calls Init, which
 * the view needs before Show or Hide can reach its canvas. OnRemove removes the listeners and
 * cleans up.
 */
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Views;

namespace WelbeVel.Modules.Settings.Views {
    public class SettingsMediator : Mediator {

        #region Data

        [Inject]
        public ShowSettingsSignal _showSettingsSignal { get; set;}

        [Inject]
        public HideSettingsSignal _hideSettingsSignal { get; set; }

        private SettingsView _view;
        #endregion

        #region Methods
        public override void PreRegister() {

            SetView(GetComponent<SettingsView>());
        }
        public override void OnRegister() {

            _showSettingsSignal.AddListener(onShow);
            _hideSettingsSignal.AddListener(onHide);
            _view.Init();


        }

        public override void OnRemove() {
            _showSettingsSignal.RemoveListener(onShow);
            _hideSettingsSignal.RemoveListener(onHide);
            _view.CleanUp();
        }

        private void SetView(SettingsView view) {
            _view = view;
        }

        #endregion

        private void onShow() {
            _view.Show();
        }

        private void onHide() {
            _view.Hide();
        }

    }
}
