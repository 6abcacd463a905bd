/*
 * Turns a click on the HideSettingsView into a dispatch of the injected HideSettingsSignal, which
 * SettingsMediator answers by hiding the settings canvas. PreRegister stores the view so
 * OnRegister can subscribe to it and Init it, and OnRemove undoes both.
 */
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Views;

namespace WelbeVel.Modules.Settings.Views {
    public class HideSettingsMediator : Mediator {

        #region Data

        [Inject]
        public HideSettingsSignal _hideSettingsSignal { get; set; }

        private HideSettingsView _view;
        #endregion

        #region Methods
        public override void PreRegister() {

            SetView(GetComponent<HideSettingsView>());
        }
        public override void OnRegister() {

            _view.OnClick += onClick;
            _view.Init();

        }

        public override void OnRemove() {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        private void SetView(HideSettingsView view) {
            _view = view;
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// The signal is a cross-context singleton, so listeners bound in other contexts hear this
        /// dispatch too.
        /// </summary>
        private void onClick() {
            _hideSettingsSignal.Dispatch();
        }
        #endregion

    }
}
