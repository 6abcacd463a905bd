/*
 * Mediator for the level-up popup. On a ShowNotificationSignal it lets the base show the matching
 * view. For LevelUp it also refreshes the level label from the injected IExperience and sets the
 * unlocked-items label. It looks up its own LevelUpNotificationView for these extra labels, beside
 * the base view reference.
 */
namespace WelbeVel.Modules.Notifications.Views {
    using System.Text;
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.PersistantData.Config;
    using WelbeVel.Modules.Notifications.Config;

    public class LevelUpNotificationMediator : BaseNotificationMediator {

        [Inject]
        public IExperience _experience { get; set; }
        
        private LevelUpNotificationView _view;
        private int _level;
        private int _newItems;

        public LevelUpNotificationMediator() {
        }

        public override void PreRegister() {
            base.PreRegister();
            SetView(GetComponent<LevelUpNotificationView>());
        }

        public override void OnRegister() {
            _showNotificationSignal.AddListener(onShow);
            base.OnRegister();
        }

        public override void OnRemove() {
            _showNotificationSignal.RemoveListener(onShow);
            base.OnRemove();
        }

        /// <summary>
        /// Labels are filled after the base show call and regardless of _isEnabled.
        /// </summary>
        protected override void onShow(NotificationType notificationType) {
            base.onShow(notificationType);
            if (notificationType == NotificationType.LevelUp) {
                onShow();
            }
        }

        protected override void onShow() {
            _level = _experience.Level;
            // The unlocked count is fixed at 10 here rather than read from IExperience.
            _newItems = 10;

            Debug.Log("YOU HAVE ACTUALLY LEVELED! THE LABLE SHALL BE UPDATED TO:   " + _level);

            SetCurrentLevelLabel(_level.ToString());
            SetUnlockXItemsLabel(BuildUnlockXItemsLabel(_newItems));
        }

        private void SetView(LevelUpNotificationView view) {
            _view = view;
        }

        private void SetCurrentLevelLabel(string text) {
            _view.SetCurrentLevelLabel(text);
        }

        private void SetUnlockXItemsLabel(string text) {
            _view.SetUnlockXItemsLabel(text);
        }

        /// <summary>
        /// Example: 10 gives "You unlocked 10 new items".
        /// </summary>
        private string BuildUnlockXItemsLabel(int amount) { 
        
            StringBuilder builder = new StringBuilder();

            builder.Append("You unlocked ");
            builder.Append(amount);
            builder.Append(" new items");

            return builder.ToString();
        }

    }

}
