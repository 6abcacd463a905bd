/*
 * Starts an animation on the assigned target when the watched objective starts, passing
 * _animationTime and 0 to StartAnimation. With no IAnimation on the target, nothing plays.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;

    public class ObjectiveStartedPlayAnimation : ObjectiveStartedReaction {

        private IAnimation _animaton;

        [Header("Animation Target")]
        [SerializeField]
        private GameObject _animationTarget;

        /// <summary>
        /// Defaults to 1.0 unless changed in the inspector.
        /// </summary>
        [SerializeField]
        [Header("Animation Time")]
        private float _animationTime = 1.0f; 

        protected override void Awake() {
            base.Awake();

            if (_animationTarget != null) {
                _animaton = _animationTarget.GetComponent<IAnimation>();
            }
        }

        protected override void onStartedObjective(IObjective objective) {
            if (_animaton != null) { 
                _animaton.StartAnimation(_animationTime, 0.0f);
            }
        }
    }
}
