/*
 * Feeds an ExperienceImageView from the injected IExperience, turning total experience into
 * progress within the current level. It listens for experience changes and level-ups. Both paths
 * recompute from the thresholds of the last and next level, then push bounds, value and level text
 * to the view.
 */
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.PersistantData.Views;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine.SceneManagement;

namespace WelbeVel.Modules.PersistantData.Views {
    public class ExperienceImageMediator : Mediator {

        private ExperienceImageView _view;

        private int _min;
        private int _max;
        private int _curExp;

        [Inject]
        public IExperience _experience { get; set; }

        public override void PreRegister() {

            SetView(GetComponent<ExperienceImageView>());
        }

        public override void OnRegister() {

            _experience.OnLevelUp += onLevelUp;
            _experience.OnXpChanged += onExperienceChanged;

            onExperienceChanged(_experience.EXP);

        }

        public override void OnRemove() {

            _experience.OnLevelUp -= onLevelUp;
            _experience.OnXpChanged -= onExperienceChanged;
        }

        private void SetView(ExperienceImageView view) {
            _view = view;
        }

        /// <summary>
        /// Bounds are rebased to zero. For example, last-level 100, next-level 250 and exp 160 give
        /// min 0, max 150 and value 60. The bounds are sent before the value because the view
        /// builds its bar from the bounds it has stored.
        /// </summary>
        private void onExperienceChanged(int exp) {

            int minXP = _experience.GetXPForLastLevel();

            int maxXP = _experience.GetXPForNextLevel();
            int maxXPForLevel = maxXP - minXP;

            _min = 0;
            _max = maxXPForLevel;
            _curExp = exp - minXP;

            _view.SetMinValue(_min);
            _view.SetMaxValue(_max);
            _view.onExperienceChanged(_curExp);

            _view.SetLevelText(_experience.Level.ToString());
        }

        private void onLevelUp() {
            onExperienceChanged(_experience.EXP);
        }
    }
}
