/*
 * On register, subscribes to the injected makeup button view's click and initializes the view; on
 * remove, unsubscribes and cleans it up. Each click first runs the base handling with the click's
 * integer, then dispatches the makeup start signal.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class MakeupMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public MakeupMiniGameButtonView _view { get; set; }

        [Inject]
        public StartMakeupMiniGameSignal _startMakeupMiniGameSignal { get; set; }

        protected override void Register()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        protected override void Remove()
        {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        protected override void onClick(int i)
        {
            base.onClick(i);
            _startMakeupMiniGameSignal.Dispatch();
        }
    }
}
