/*
 * Mediator that wires the injected save/load service and experience tracker into its
 * BaseExperienceView, subscribes to the view's events and initialises it. Each level-up the view
 * reports becomes a LevelUp notification through ShowNotificationSignal. On removal the view is
 * cleaned up and both handlers are detached.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
    public class BaseExperienceMediator : Mediator
    {
        [Inject]
        public ISaveLoad _saveLoad { get; set; }

        [Inject]
        public IExperience _experience { get; set; }

        [Inject]
        public ShowNotificationSignal _showNotificationSignal { get; set; }

        private BaseExperienceView _view;

        public override void PreRegister()
        {
            SetView(GetComponent<BaseExperienceView>());
        }

        public override void OnRegister()
        {
            // Both setters must run before Init, which subscribes to the tracker and loads through
            // the save/load service.
            _view.SetSaveLoad(_saveLoad);
            _view.SetExperience(_experience);
            _view.OnLevelUp += onLevelUp;
            _view.OnXpChanged += onXPChanged;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.CleanUp();
            _view.OnLevelUp -= onLevelUp;
            _view.OnXpChanged -= onXPChanged;
        }

        private void SetView(BaseExperienceView view)
        {
            _view = view;
        }

        #region WRAPPERS

        private void onLevelUp()
        {
            _showNotificationSignal.Dispatch(NotificationType.LevelUp);
        }

        private void onXPChanged(int exp)
        {

        }

        #endregion
    }
}
