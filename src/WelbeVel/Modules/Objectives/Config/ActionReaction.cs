/*
 * Base reaction component holding an enabled flag, set true in Awake, and exposing OnNotify and
 * OnReset events. Subclasses call onNotify to raise OnNotify; onReset raises OnReset and then
 * re-enables the reaction.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    using System;
    
    public class ActionReaction : MonoBehaviour, IActionReaction {

        protected bool _isEnabled;

        [SerializeField]
        [Header("Target Action")]
        protected GameObject Action;

        public bool IsEnabled { 
            get {
                return _isEnabled;
            }
        }

        public event System.Action OnNotify;
        public event System.Action OnReset;

        protected virtual void Awake() {
            _isEnabled = true;
        }

        protected virtual void OnEnable() { 
        }

        protected virtual void OnDisable() {
        }

        /// <summary>
        /// Listeners run before _isEnabled becomes true, so IsEnabled still shows the old value to
        /// them.
        /// </summary>
        protected virtual void onReset() {
            if (OnReset != null) OnReset();
            _isEnabled = true;
        }

        protected virtual void onNotify() {
            if (OnNotify != null) OnNotify();
        }
    }
}
