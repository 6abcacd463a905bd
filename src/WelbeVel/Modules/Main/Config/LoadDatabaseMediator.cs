/*
 * Connects the loading screen view to the rest of the app: on registration it subscribes to the
 * view's module-loading event and starts loading, and each time that event fires it dispatches
 * LoadModulesSignal.
 */
using strange.extensions.signal.impl;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Main.Config
{
    public class LoadDatabaseMediator : BaseMediator
    {
        [Inject] public LoadDatabaseView _view { get; set; }
        [Inject] public LoadModulesSignal _loadModulesSignal { get; set; }

        public LoadDatabaseMediator() {}

        protected override void Register()
        {
            base.Register();

            // Subscribing before StartLoading matters: the loading coroutine asks for the database
            // straight away, so a callback that arrives during that call still reaches
            // OnLoadModules.
            _view.OnLoadModules += OnLoadModules;
            _view.StartLoading();
        }

        protected override void Remove()
        {
            base.Remove();

            _view.OnLoadModules -= OnLoadModules;
        }

        void OnLoadModules()
        {
            _loadModulesSignal.Dispatch();
        }
    }
}
