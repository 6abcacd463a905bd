/*
 * Mediator that, on register, finds the TriggerButtonView on the same object and has it subscribe
 * to its button, then unsubscribes it on removal. OnRegister must run before OnRemove, which uses
 * the view it stored.
 */
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class TriggerButtonMediator : BaseTriggerMediator
    {
        private TriggerButtonView _view;

        public override void OnRegister()
        {
            base.OnRegister();
            _view = GetComponent<TriggerButtonView>();
            _view.Init();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            _view.CleanUp();
        }
    }
}
