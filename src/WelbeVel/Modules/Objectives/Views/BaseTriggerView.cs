/*
 * View that broadcasts trigger states through OnTrigger. Calling Trigger with no subscribers does
 * nothing.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseTriggerView : View, ITrigger
    {
        #region EVENTS

        public event System.Action<TriggerState> OnTrigger;

        #endregion

        #region TRIGGER

        /// <summary>
        /// Virtual, so a subclass can add behaviour around raising the event.
        /// </summary>
        public virtual void Trigger(TriggerState state)
        {
            if (this.OnTrigger != null)
            {
                this.OnTrigger(state);
            }
        }

        #endregion
    }
}
