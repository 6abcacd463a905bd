/*
 * Base listener that finds an IActionReaction on the assigned notify target, or on its own
 * GameObject when none is found there. It receives that reaction's OnNotify and OnReset events
 * while enabled. Subclasses override onNotify and onReset.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    
    public class NotifyedObject : MonoBehaviour {

        [SerializeField]
        [Header("The target wich will notify this class")]
        protected GameObject _notifyTarget;

        protected IActionReaction _actionReaction;

        protected virtual void Awake() {
            if (_notifyTarget != null) {
                _actionReaction = _notifyTarget.GetComponent<IActionReaction>();
            }

            if (_actionReaction == null) {
                _actionReaction = GetComponent<IActionReaction>();
            }
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps the handlers from running on a
        /// disabled object and from piling up across re-enables.
        /// </summary>
        protected virtual void OnEnable() {
            if (_actionReaction != null) { 
                _actionReaction.OnNotify += onNotify;
            }

            if (_actionReaction != null) { 
                _actionReaction.OnReset += onReset;
            }
        }
        
        protected virtual void OnDisable() {
            if (_actionReaction != null) {
                _actionReaction.OnNotify -= onNotify;
            }

            if (_actionReaction != null) {
                _actionReaction.OnReset -= onReset;
            }
        }

        protected virtual void onNotify() {
            Debug.Log("!");
        }

        protected virtual void onReset() { 
        }
    }
}
