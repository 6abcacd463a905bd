/*
 * Counterpart of the completed reaction for objective start. It finds an IObjective on the
 * assigned view, or on this GameObject when no view is assigned. It then calls onStartedObjective
 * on each OnStarted while enabled; the default handler does nothing.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    
    public class ObjectiveStartedReaction : ActionReaction {

        [Header("The Objective View")]
        [SerializeField]
        private GameObject _objectiveView;

        protected IObjective  _objectiveCompleted;

        protected override void Awake() {

            if (_objectiveView != null) {
                _objectiveCompleted = _objectiveView.GetComponent<IObjective>();
            }

            // An assigned view without IObjective leaves the reference null, so nothing is
            // subscribed.
            if (_objectiveView == null) {
                _objectiveCompleted = GetComponent<IObjective>();
            }
        }

        protected override void OnEnable() {
            if (_objectiveCompleted != null) {
                _objectiveCompleted.OnStarted += onStartedObjective;
            }
        }

        protected override void OnDisable() {
            if (_objectiveCompleted != null) {
                _objectiveCompleted.OnStarted -= onStartedObjective;
            }
        }

        protected virtual void onStartedObjective(IObjective objective) {
        }
    }
}
