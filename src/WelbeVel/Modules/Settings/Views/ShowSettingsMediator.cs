/*
 * Connects the settings button view to the settings screen: when the view reports a click, the
 * mediator dispatches the injected ShowSettingsSignal. The view is fetched in PreRegister so that
 * OnRegister can subscribe to it and initialise it, and OnRemove unsubscribes and cleans it up.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Views
{
    public class ShowSettingsMediator : Mediator
    {
        [Inject]
        public ShowSettingsSignal _showSettingsSignal
        {
            get;
            set;
        }

        private ShowSettingsView _view;

        public override void PreRegister()
        {
            SetView(GetComponent<ShowSettingsView>());
        }

        public override void OnRegister()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        private void SetView(ShowSettingsView view)
        {
            _view = view;
        }

        private void onClick()
        {
            _showSettingsSignal.Dispatch();
        }

    }
}
