/*
 * Mediator that, at registration, caches the IAction and ICompletable components on its own
 * GameObject and listens for completion. It forwards act requests to the cached action.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseActionMediator : Mediator
    {
        private IAction _action;
        private ICompletable _completable;

        public override void PreRegister()
        {
            // PreRegister runs before OnRegister, so both references are set when the subscription
            // below is made. A GameObject without an ICompletable fails at that subscription.
            SetAction(GetComponent<IAction>());
            SetCompletable(GetComponent<ICompletable>());
        }

        public override void OnRegister()
        {
            _completable.OnCompleted += onCompleted;
        }

        public override void OnRemove()
        {
            _completable.OnCompleted -= onCompleted;
        }

        private void SetAction(IAction action)
        {
            _action = action;
        }

        private void SetCompletable(ICompletable completable)
        {
            _completable = completable;
        }

        #region ACTION

        public virtual void onAct(TriggerState state)
        {
            _action.Act(state);
        }

        /// <summary>
        /// Empty hook that a subclass can override to react when the action completes.
        /// </summary>
        public virtual void onCompleted()
        {

        }

        #endregion
    }
}
