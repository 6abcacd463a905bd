/*
 * Shows and hides a panel through an ICanvasHandler on the same GameObject. Init looks the handler
 * up, so Show and Hide work only after Init has run and only if that component is present.
 */
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace WelbeVel.Modules.Settings.Views {
    public class SettingsView : View {

        #region Data

        private ICanvasHandler _canvas;
        #endregion

        #region Methods

        internal void Init() {
            
            SetCanvas(GetComponent<ICanvasHandler>());
        }

        internal void CleanUp() {

        }

        internal void Show() {

            _canvas.Enable();
        }

        internal void Hide() {
            _canvas.Disable();
        }

        #endregion

        #region Getter/Setter

        private void SetCanvas(ICanvasHandler canvas) {
            _canvas = canvas;
        }

        #endregion
    }
}
