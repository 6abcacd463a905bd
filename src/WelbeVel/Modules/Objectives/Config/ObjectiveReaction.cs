/*
 * Reaction tied to the Action GameObject. It listens for completion through ICompletable and for
 * acts and resets through IAction. Completion clears _isEnabled. A reset from the action goes to
 * ActionReaction.onReset, which raises OnReset and sets the flag true again.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    using System;
    
    public class ObjectiveReaction : ActionReaction {

        protected ICompletable _completable;
        protected IAction _action;
        protected IEnableState _objective;

        protected override void Awake() {
            base.Awake();

            if (Action != null) {
                _completable = Action.GetComponent<ICompletable>();
                _action = Action.GetComponent<IAction>();
            }
        }

        protected override void OnEnable() {

            if (_completable != null) { 
                _completable.OnCompleted += onCompleted;
            }

            if (_action != null) { 
                _action.OnAct += onAct;
                _action.OnReset += onReset;
            }
        }

        protected override void OnDisable() {

            if (_completable != null) {
                _completable.OnCompleted -= onCompleted;
            }

            if (_action != null) {
                _action.OnAct -= onAct;
                _action.OnReset -= onReset;
            }
        }

        protected virtual void onCompleted() {
            _isEnabled = false;
        }

        /// <summary>
        /// Empty hook called on each OnAct; subclasses decide how to read the parameter.
        /// </summary>
        protected virtual void onAct(object parameter) {
        }
    }
}
