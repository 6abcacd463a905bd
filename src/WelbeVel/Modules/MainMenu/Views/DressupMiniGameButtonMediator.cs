/*
 * Mediator for the dressup button. It subscribes to the injected view's OnClick in the base
 * Register hook. On a click it runs the base handler and then dispatches
 * StartDressupMiniGameSignal.
 */
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class DressupMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public DressupMiniGameButtonView _view { get; set; }

        [Inject]
        public StartDressupMiniGameSignal _startDressupMiniGameSignal { get; set; }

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
            // The base dispatches ToggleEffectSignal with false before the mini-game start signal
            // goes out.
            base.onClick(i);
            _startDressupMiniGameSignal.Dispatch();
        }
    }
}
