/*
 * Displays experience as a number and a fill bar, plus a separate level label. The mediator stores
 * bounds with SetMinValue and SetMaxValue. onExperienceChanged then records the value, builds a
 * Progress from the stored bounds and value, and writes the text and the ProgressValue fill.
 * Setting bounds alone changes nothing on screen.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace WelbeVel.Modules.PersistantData.Views {
    public class ExperienceImageView : View {
        #region Data

        private int _experience;
        private int _minExperience;
        private int _maxExperience;

        private Progress _progress;

        [Header("Experience Text")]
        [SerializeField]
        private Text _experienceText;

        [Header("Level Text")]
        [SerializeField]
        private Text _levelText;

        [SerializeField]
        [Header("Experience Bar")]
        private Image _experienceBar;

        #endregion

        #region Method
        /// <summary>
        /// The text shows the value as passed in, which the mediator has already made
        /// level-relative rather than total experience.
        /// </summary>
        internal void onExperienceChanged(int exp) {
            _experience = exp;

            _progress = new Progress(_minExperience, _maxExperience, _experience);

            SetExperienceText(_experience.ToString());
            SetExperienceBarValue(_progress.ProgressValue);
        }

        internal void SetMinValue(int min) {
            _minExperience = min;
        }

        internal void SetMaxValue(int max) {

            _maxExperience = max;

        }

        internal void SetLevelText(string text) {
            if (_levelText != null) {
                _levelText.text = text;
            }
        }
        #endregion

        #region Setter

        private void SetExperienceText(string text) {
            if (_experienceText != null) {
                _experienceText.text = text;
            }
        }

        private void SetExperienceBarValue(float value) {
            if (_experienceBar != null) {
                _experienceBar.fillAmount = value;
            }
        }

        #endregion


    }
}
