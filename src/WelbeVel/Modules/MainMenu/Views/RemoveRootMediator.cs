/*
 * Destroys this object's whole scene hierarchy when the remove-root signal fires. The view is
 * taken from the same game object in PreRegister. The listener is added on register and removed on
 * remove, so a removed mediator no longer responds.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class RemoveRootMediator : Mediator
    {
        private RemoveRootView _view;

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void PreRegister()
        {
            SetView(GetComponent<RemoveRootView>());
        }

        public override void OnRegister()
        {
            RemoveRootSignal.AddListener(onRemoveRoot);
        }

        public override void OnRemove()
        {
            RemoveRootSignal.RemoveListener(onRemoveRoot);
        }

        private void SetView(RemoveRootView view)
        {
            _view = view;
        }

        private void onRemoveRoot()
        {
            _view.RemoveRoot();
        }
    }
}
