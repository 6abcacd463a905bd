/*
 * Reaction that watches an IObjective for completion and passes the objective to
 * onCompletedObjective. Subclasses override that method; the default only logs.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    
    public class ObjectiveCompletedReaction : ActionReaction {

        [SerializeField]
        [Header("The Objective View")]
        private GameObject _objectiveView;

        protected IObjective _objectiveCompleted;

        protected override void Awake() {
            base.Awake();

            if (_objectiveView != null) {
                _objectiveCompleted = _objectiveView.GetComponent<IObjective>();
            }

            // The fallback to this GameObject applies only when no view is assigned. An assigned
            // view without IObjective leaves the reference null, so nothing is subscribed.
            if (_objectiveView == null) {
                _objectiveCompleted = GetComponent<IObjective>();
            }
        }

        protected override void OnEnable() {
            if (_objectiveCompleted != null) {
                _objectiveCompleted.OnCompleted += onCompletedObjective;
            }
        }

        protected override void OnDisable() {
            if (_objectiveCompleted != null) {
                _objectiveCompleted.OnCompleted -= onCompletedObjective;
            }
        }

        protected virtual void onCompletedObjective(IObjective objective) {
            Debug.Log("@ObjectiveReaction - onCompletedObjective");
        }
    }
}
