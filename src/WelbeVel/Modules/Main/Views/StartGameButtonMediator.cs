/*
 * Mediator that dispatches StartGameSignal when its StartGameButtonView is clicked, then calls
 * Disable on the view.
 */
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Views;
using WelbeVel.Modules.Main.Config;

using UnityEngine;

namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonMediator : strange.extensions.mediation.impl.Mediator
    {
        private StartGameButtonView _view;

        [Inject]
        public StartGameSignal StartGameSignal { get; set; }

        public override void PreRegister()
        {
            // Looks up the view on the same GameObject before OnRegister, which subscribes to its
            // OnClick and calls Init.
            SetView(this.GetComponent<StartGameButtonView>());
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

        private void SetView(StartGameButtonView view)
        {
            _view = view;
        }

        private void onClick()
        {
            StartGameSignal.Dispatch();
            // Runs after the dispatch, so the handlers of the signal start before the view is
            // disabled.
            _view.Disable();
        }
    }
}
