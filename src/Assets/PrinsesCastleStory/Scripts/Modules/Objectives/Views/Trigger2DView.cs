/*
 * Trigger driven by 2D physics. Any collider entering this object's trigger sends Start and any
 * collider leaving sends Stop; the collider is not checked.
 */
using UnityEngine;

using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class Trigger2DView : BaseTriggerView
    {
        private void OnTriggerEnter2D(Collider2D other)
        {
            Trigger(TriggerState.Start);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            Trigger(TriggerState.Stop);
        }
    }
}
