/*
 * Mediator template that finds its base view in PreRegister, then calls Init on register and
 * CleanUp on remove through overridable hooks. A subclass that overrides Register or Remove
 * without calling the base skips Init or CleanUp.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
    public class BaseMediator : Mediator
    {
        private BaseView _baseView;

        public BaseMediator()
        {
        }

        public override void PreRegister()
        {
            SetView(GetComponent<BaseView>());
        }

        public override void OnRegister()
        {
            Register();
        }

        public override void OnRemove()
        {
            Remove();
        }

        protected virtual void SetView(BaseView view)
        {
            _baseView = view;
        }

        protected virtual void Register()
        {
            _baseView.Init();
        }

        protected virtual void Remove()
        {
            _baseView.CleanUp();
        }
    }
}
