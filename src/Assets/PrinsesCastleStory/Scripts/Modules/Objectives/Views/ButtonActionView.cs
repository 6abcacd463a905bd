/*
 * Action that completes on its first Act call while not yet completed, whatever the trigger state.
 * It reports that state through onAct and then onCompleted; later calls return early.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class ButtonActionView : BaseActionView
    {
        public override void Act(TriggerState state)
        {
            base.Act(state);

            if (_isCompleted)
            {
                return;
            }

            _isCompleted = true;
            onAct(state);
            onCompleted();
        }
    }
}
