/*
 * Turns the injected HideBoutiqueView's click event into a HideBoutiqueSignal dispatch,
 * subscribing in Register and unsubscribing in Remove. ItemStoreMediator answers that signal by
 * hiding and resetting the store view.
 */
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Database.Views
{
    public class HideBoutiqueMediator : BaseMediator
    {
        [Inject]
        public HideBoutiqueView _view { get; set; }

        [Inject]
        public HideBoutiqueSignal _hideBoutiqueSignal { get; set; }

        protected override void Register()
        {
            _view.OnClick += OnClick;
            base.Register();
        }

        protected override void Remove()
        {
            _view.OnClick -= OnClick;
            base.Remove();
        }

        private void OnClick()
        {
            _hideBoutiqueSignal.Dispatch();
        }
    }
}
