/*
 * Enables an objective view through its IEnableState when the watched action completes; it can
 * also start that view enabled.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;

    public class EnableObjective : ObjectiveReaction, IEnableState {

        [SerializeField]
        [Header("The Objective View")]
        private GameObject _objectiveView;

        private bool _IsEnabled;

        [SerializeField]
        private bool _startEnabled;

        protected override void Awake() {
            base.Awake();

            if (_objectiveView != null) { 
                _objective = _objectiveView.GetComponent<IEnableState>();
            }

            // _objectiveView must carry an IEnableState, because SetEnabledState forwards to it
            // without a null check.
            SetEnabledState(false);

            if (_startEnabled) { 
                SetEnabledState(true);
            }
        }

        /// <summary>
        /// Replaces the base handler, so completion does not clear the inherited _isEnabled flag.
        /// </summary>
        protected override void onCompleted() {
            if (!_IsEnabled) {
                SetEnabledState(true); 
            }
        }

        /// <summary>
        /// Hides ActionReaction.IsEnabled; through this type it reports the objective view's state,
        /// not the reaction flag.
        /// </summary>
        public bool IsEnabled {
            get { 
                return _IsEnabled;
            }
        }

        public void SetEnabledState(bool state) { 
            _IsEnabled = state; 
            _objective.SetEnabledState(state);
        }
    }
}
