/*
 * Runs one objective by wiring a trigger, an action and a completable together. The three setters
 * must be called before Init, which subscribes to the trigger and completion events; CleanUp
 * unsubscribes. While the objective is enabled and incomplete, each trigger marks it started the
 * first time, raising OnStarted once, and then passes the trigger state to the action. Completion
 * is reported by the completable and raises OnCompleted with this objective.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseObjectiveView : View, IObjective, IEnableState
    {
        private ITrigger _trigger;
        private IAction _action;
        private ICompletable _completable;

        /// <summary>
        /// The objective starts enabled, so triggers count until SetEnabledState(false) is called.
        /// </summary>
        private bool _isEnabled = true;
        private bool _isStarted;
        private bool _isCompleted;

        #region EVENTS

        public event System.Action<IObjective> OnCompleted;
        public event System.Action<IObjective> OnStarted;

        #endregion

        public bool IsEnabled
        {
            get { return _isEnabled; }
        }

        #region INITIALIZATION

        public void SetTrigger(ITrigger trigger)
        {
            _trigger = trigger;
        }

        public void SetAction(IAction action)
        {
            _action = action;
        }

        public void SetCompletable(ICompletable completable)
        {
            _completable = completable;
        }

        public void Init()
        {
            _trigger.OnTrigger += onTrigger;
            _completable.OnCompleted += onCompleted;
        }

        public void CleanUp()
        {
            _trigger.OnTrigger -= onTrigger;
            _completable.OnCompleted -= onCompleted;
        }

        #endregion

        #region OBJECTIVE

        public void SetEnabledState(bool state)
        {
            _isEnabled = state;
        }

        /// <summary>
        /// A soft reset leaves a completed objective alone. Otherwise the started and completed
        /// flags clear and the action resets, so OnStarted can fire again on the next trigger.
        /// </summary>
        public void Reset(bool isHardReset)
        {
            if (!isHardReset && _isCompleted)
            {
                return;
            }

            _isStarted = false;
            _isCompleted = false;
            _action.ResetAction();
        }

        private void onTrigger(TriggerState state)
        {
            // A disabled or finished objective ignores triggers, so its action is not driven.
            if (!_isEnabled || _isCompleted)
            {
                return;
            }

            if (!_isStarted)
            {
                _isStarted = true;

                if (OnStarted != null)
                {
                    OnStarted(this);
                }
            }

            _action.Act(state);
        }

        /// <summary>
        /// The enabled flag is not checked here, so a completion reported while the objective is
        /// disabled still counts and is still raised.
        /// </summary>
        private void onCompleted()
        {
            _isCompleted = true;

            if (OnCompleted != null)
            {
                OnCompleted(this);
            }
        }

        #endregion
    }
}
