/*
 * Level-up popup view that adds a current-level label and an unlocked-items label to the base
 * popup. Each setter skips its write when its label is unassigned.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using UnityEngine;
    using UnityEngine.UI;
    using strange.extensions.mediation.impl;

    public class LevelUpNotificationView : BaseNotificationView {

        [Header("The current level label")] 
        [SerializeField] 
        private Text _currentLevelLabel = null;

        [Header("The unlock x items label")]
        [SerializeField]
        private Text _unlockedXItemsLabel = null;


        internal void SetCurrentLevelLabel(string text) {
            if (_currentLevelLabel != null) {
                _currentLevelLabel.text = text;
            }
        }

        internal void SetUnlockXItemsLabel(string text) {
            if (_unlockedXItemsLabel != null) {
                _unlockedXItemsLabel.text = text;
            }
        }
    }
}
