/*
 * Mediator that turns a click on its CloseContextButtonView into a RemoveRootSignal dispatch.
 */
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Views;
using WelbeVel.Modules.Main.Config;

using UnityEngine;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonMediator : strange.extensions.mediation.impl.Mediator
    {
        private CloseContextButtonView _view;

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void PreRegister()
        {
            // The view is taken from this same GameObject before registration, so OnRegister can
            // subscribe to it.
            SetView(this.GetComponent<CloseContextButtonView>());
        }

        public override void OnRegister()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        public override void OnRemove()
        {
            // Unsubscribes before CleanUp, so no later click reaches a removed mediator.
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        private void SetView(CloseContextButtonView view)
        {
            _view = view;
        }

        private void onClick()
        {
            RemoveRootSignal.Dispatch();
        }
    }
}
