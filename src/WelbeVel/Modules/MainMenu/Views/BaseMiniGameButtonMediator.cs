/*
 * Shared mediator for mini-game buttons. It finds the StartMiniGameButtonView on its own object
 * and forwards each mini-game change as a PassMiniGameNameSignal. Subclasses get Register and
 * Remove hooks, called after subscribing and after unsubscribing, and an onClick that dispatches
 * ToggleEffectSignal with false.
 */
using UnityEngine;

using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class BaseMiniGameButtonMediator : strange.extensions.mediation.impl.Mediator
    {
        private StartMiniGameButtonView _baseView;

        [Inject]
        public PassMiniGameNameSignal _passMiniGameName { get; set; }

        [Inject]
        public ToggleEffectSignal _toggleEffectSignal { get; set; }


        public override void PreRegister()
        {
            base.PreRegister();

            // Found before OnRegister runs, because OnRegister subscribes to it straight away.
            _baseView = this.GetComponent<StartMiniGameButtonView>();
        }

        public override void OnRegister()
        {
            base.OnRegister();

            _baseView.OnMiniGameChanged += MiniGameChanged;
            Register();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            _baseView.OnMiniGameChanged -= MiniGameChanged;
            Remove();
        }

        protected virtual void Register()
        {

        }

        protected virtual void Remove()
        {

        }

        protected virtual void onClick(int i)
        {
            Debug.Log("Clicked: " + _toggleEffectSignal);
            _toggleEffectSignal.Dispatch(false);
        }

        private void MiniGameChanged(MiniGameType miniGameType)
        {
      
            // The cast converts by underlying value, so each MiniGameType must share its number
            // with the intended MiniGameName.
            _passMiniGameName.Dispatch((MiniGames.Config.MiniGameName)miniGameType);
        }
    }
}
