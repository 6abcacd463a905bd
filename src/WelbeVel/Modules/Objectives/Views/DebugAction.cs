/*
 * Test action that marks itself completed whenever it is acted on. It copies the completion flag
 * into the public Completed field so the flag can be watched in the Inspector, including after a
 * reset.
 */
namespace WelbeVel.Modules.Objectives.Views
{
    using UnityEngine;

    public class DebugAction : BaseActionView
    {
        public bool Completed;

        public override void Act(WelbeVel.Modules.Objectives.Config.TriggerState state)
        {
            _isCompleted = true;
            base.Act(state);
            SetCompleted();
        }

        public override void ResetAction()
        {
            base.ResetAction();
            SetCompleted();
        }

        private void SetCompleted()
        {
            Completed = _isCompleted;
        }
    }
}
