using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Views {
    public class HideSettingsView : View {

        #region Data

        public event Action OnClick;

        [Header("The button")]
        [SerializeField]
        private Button _button;
        #endregion

        #region Methods

        internal void Init() {
            _button.onClick.AddListener(onClick);
        }

        internal void CleanUp() {
            _button.onClick.RemoveListener(onClick);
        }

        #endregion

        #region Callbacks

        private void onClick() {
            if (OnClick != null) {
                OnClick();
            }
        }

        #endregion
    }
}
