/*
 * Action that completes once a trigger has been held for _duration seconds. Act with Start begins
 * counting. Any other state pauses counting and reports progress without clearing _elapsed, so
 * separate holds add up. Update adds frame time, caps it at _duration, reports progress and
 * completes when full. ResetAction clears the count.
 */
using UnityEngine;

using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class TimerActionView : BaseActionView
    {
        [SerializeField]
        [Header("Seconds the trigger must hold to complete")]
        private float _duration = 1f;

        private float _elapsed;
        private bool _isRunning;

        #region ACTION

        public override void Act(TriggerState state)
        {
            base.Act(state);

            if (_isCompleted)
            {
                return;
            }

            _isRunning = state == TriggerState.Start;

            if (!_isRunning)
            {
                onAct(new Progress(0f, _duration, _elapsed));
            }
        }

        public override void ResetAction()
        {
            _elapsed = 0f;
            _isRunning = false;
            base.ResetAction();
        }

        #endregion

        private void Update()
        {
            if (!_isRunning)
            {
                return;
            }

            _elapsed += Time.deltaTime;

            // Cap so no report exceeds the duration. With _duration 1 and _elapsed 0.98, a 0.05
            // frame gives 1.03, which is reported as 1.
            if (_elapsed > _duration)
            {
                _elapsed = _duration;
            }

            onAct(new Progress(0f, _duration, _elapsed));

            if (_elapsed >= _duration)
            {
                _isRunning = false;
                _isCompleted = true;
                onCompleted();
            }
        }
    }
}
