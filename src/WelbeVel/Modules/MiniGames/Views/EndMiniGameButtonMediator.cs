/*
 * Ends the mini-game when its button is clicked. It first dispatches EndMiniGameSignal, which
 * BaseMiniGameMediator answers by requesting an ad and submitting the result. It then dispatches
 * ToggleEffectSignal(true), which turns particle emission on through EffectHandlerMediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.MiniGames.Views
{
    public class EndMiniGameButtonMediator : ButtonMediator
    {
        EndMiniGameButtonView _view;

        [Inject] public EndMiniGameSignal EndMiniGameSignal { get; set; }
        [Inject] public ToggleEffectSignal _toggleEffectSignal { get; set; }

        public EndMiniGameButtonMediator() { }

        public override void OnRegister()
        {
            _view = GetComponent<EndMiniGameButtonView>();

            base.OnRegister();

            _view.OnClick += onEndMiniGame;
        }

        public override void OnRemove()
        {
            base.OnRemove();

            _view.OnClick -= onEndMiniGame;
        }

        void onEndMiniGame()
        {
            EndMiniGameSignal.Dispatch();
            _toggleEffectSignal.Dispatch(true);
        }
    }
}
