/*
 * Base for actions that can be acted on with a trigger state, completed and reset, raising an
 * event for each. Subclasses override Act and use the protected raisers to report completion or
 * parameters.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseActionView : View, IAction, ICompletable
    {
        /// <summary>
        /// Serialized, so an action can start out already completed when set in the Inspector.
        /// </summary>
        [SerializeField]
        protected bool _isCompleted;

        #region EVENTS

        public event System.Action OnCompleted;
        public event System.Action<object> OnAct;
        public event System.Action OnReset;

        #endregion

        #region ACTION

        public virtual void Act(TriggerState state)
        {
            // A completed action ignores further Act calls until ResetAction clears the flag.
            if (_isCompleted)
            {
                return;
            }
        }

        public virtual void ResetAction()
        {
            _isCompleted = false;

            if (OnReset != null)
            {
                OnReset();
            }
        }

        protected virtual void onCompleted()
        {
            if (OnCompleted != null)
            {
                OnCompleted();
            }
        }

        protected virtual void onAct(object parameter)
        {
            if (OnAct != null)
            {
                OnAct(parameter);
            }
        }

        #endregion
    }
}
