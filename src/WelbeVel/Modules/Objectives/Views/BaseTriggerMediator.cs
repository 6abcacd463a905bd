/*
 * Mediator that caches the ITrigger on its GameObject and listens to its OnTrigger event from
 * registration until removal.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseTriggerMediator : Mediator
    {
        private ITrigger _trigger;

        public override void PreRegister()
        {
            SetTrigger(GetComponent<ITrigger>());
        }

        public override void OnRegister()
        {
            _trigger.OnTrigger += onTrigger;
        }

        public override void OnRemove()
        {
            _trigger.OnTrigger -= onTrigger;
        }

        private void SetTrigger(ITrigger trigger)
        {
            _trigger = trigger;
        }

        /// <summary>
        /// Empty here, so triggers have no effect through this mediator unless a subclass overrides
        /// it.
        /// </summary>
        protected virtual void onTrigger(TriggerState state)
        {

        }
    }
}
