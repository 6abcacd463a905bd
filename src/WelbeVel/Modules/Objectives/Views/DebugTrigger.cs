/*
 * Test trigger that fires TriggerState.Start when the chosen key is released, but only while
 * CanRespondOnKeyInput is set. The key is T unless it is changed in the Inspector.
 */
using UnityEngine;

namespace WelbeVel.Modules.Objectives.Views
{
    public class DebugTrigger : BaseTriggerView
    {
        public bool CanRespondOnKeyInput;
        public KeyCode KeyCode = KeyCode.T;

        public override void Trigger(WelbeVel.Modules.Objectives.Config.TriggerState state)
        {
            base.Trigger(state);
        }

        private void Update()
        {
            if (!CanRespondOnKeyInput)
            {
                return;
            }

            // GetKeyUp is true only on the frame the key is released, so holding the key fires
            // once.
            if (Input.GetKeyUp(KeyCode))
            {
                Trigger(WelbeVel.Modules.Objectives.Config.TriggerState.Start);
            }
        }
    }
}
