/*
 * Audio settings panel that works in the mixer's own volume units, between _volumeMin and
 * _volumeMax. Input from the up/down buttons, slider and mute toggle becomes events for a
 * mediator. VolumeChanged writes a volume to the exposed AudioMixer parameter, the slider, the
 * text and the fill image. Init must run before any VolumeChanged call, since it sets the range
 * used by the zero-to-one conversion and wires the listeners that CleanUp later removes.
 */
using UnityEngine.Audio;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Audio.Views {
    public class BaseAudioSettingsView : View {

        #region Events for the mediator
        public event System.Action<float> OnVolumeUp;
        public event System.Action<float> OnVolumeDown;
        public event System.Action<float> OnVolumeChanged;
        public event System.Action<bool> OnMute;
        #endregion

        #region Data (View)
        [Header("ExposedParameter")]
        [SerializeField]
        private string _exposedParameter = string.Empty;

        [Header("ExposedParameter")]
        [SerializeField]
        private AudioMixer _audioMixer;

        [Header("Volume Adjust Steps, For use with Up/Down Buttons")]
        [SerializeField]
        private float _VolumeAdjustSteps = 10;

        [Header("Volume Up Button")]
        [SerializeField]
        private Button _volumeUpButton;

        [Header("ExposedParameter")]
        [SerializeField]
        private Button _volumeDownButton;

        [Header("Volume Slider")]
        [SerializeField]
        private Slider _volumeSlider;

        [Header("Volume Slider")]
        [SerializeField]
        private Image _volumeImage;

        [SerializeField]
        [Header("Volume Text")]
        private Text _volumeText;

        [SerializeField]
        [Header("Volume In Percentage")]
        private bool _volumeTextInPercentage;

        [Header("Mute Toggle")]
        [SerializeField]
        private Toggle _muteButton;

        [SerializeField]
        [Header("Volume Min Value - AudioMixer")]
        private float _volumeMin = -80;

        [Header("Volume Max Value - AudioMixer")]
        [SerializeField]
        private float _volumeMax = 0;

        /// <summary>
        /// Width of the mixer range, 80 with the defaults. It is zero until Init, and the
        /// zero-to-one conversion divides by it.
        /// </summary>
        private float _oldRange;
        private float _newRange;

        #endregion

        #region Methods
        internal void Init() {

            _oldRange = _volumeMax - _volumeMin;
            _newRange = 1;

            if (_volumeUpButton != null) {
                _volumeUpButton.onClick.AddListener(onVolumeUp);
            }

            if (_volumeDownButton != null) {
                _volumeDownButton.onClick.AddListener(onVolumeDown);
            }

            if (_volumeSlider != null) {
                _volumeSlider.onValueChanged.AddListener(onVolumeChanged);

                // The slider uses mixer units directly, so its value can be passed to the mixer
                // unchanged.
                _volumeSlider.maxValue = _volumeMax;
                _volumeSlider.minValue = _volumeMin;
            }

            if (_volumeImage != null) {
                // Placeholder fill until the first VolumeChanged sets the real level.
                _volumeImage.fillAmount = 0.1f;
                _volumeImage.fillMethod = Image.FillMethod.Horizontal;
            }

            if (_muteButton != null) {
                _muteButton.onValueChanged.AddListener(onMute);
            }

        }

        internal void CleanUp() {
            if (_volumeUpButton != null) {
                _volumeUpButton.onClick.RemoveListener(onVolumeUp);
            }

            if (_volumeDownButton != null) {
                _volumeDownButton.onClick.RemoveListener(onVolumeDown);
            }

            if (_volumeSlider != null) {
                _volumeSlider.onValueChanged.RemoveListener(onVolumeChanged);
            }

            if (_muteButton != null) {
                _muteButton.onValueChanged.RemoveListener(onMute);
            }
        }

        internal void VolumeChanged(float volume) {

            if (_audioMixer != null) {
                _audioMixer.SetFloat(_exposedParameter, volume);
            }

            if (_volumeSlider != null) {
                // Setting a Slider's value raises onValueChanged when the value differs. A change
                // from the buttons therefore re-enters through onVolumeChanged and this method
                // once more; the second pass sets the same value, so it stops there.
                _volumeSlider.value = ReturnVolumeState(volume);
            }

            if (_volumeText != null) {
                if (_volumeTextInPercentage) {
                    // With the defaults, volume -20 gives (60 × 1) / 80 = 0.75, shown as 75 in
                    // percentage mode or 0.75 otherwise.
                    _volumeText.text = (ReturnVolumeBetweenZeroAndOne(volume) * 100).ToString();
                }

                if (!_volumeTextInPercentage) {
                    _volumeText.text = (ReturnVolumeBetweenZeroAndOne(volume)).ToString();
                }

            }

            if (_volumeImage != null) {
                _volumeImage.fillAmount = ReturnVolumeBetweenZeroAndOne(volume);
            }
        }

        internal void MuteChanged(bool mute) {
        }

        #endregion


        #region Getter/Setter


        internal float GetVolumeMinValue() {
            return _volumeMin;
        }

        internal float GetVolumeMaxValue() {
            return _volumeMax;
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Sends the inspector step size; the model, not the view, applies the step and clamps the
        /// result.
        /// </summary>
        private void onVolumeUp() {
            if (OnVolumeUp != null) {
                OnVolumeUp(_VolumeAdjustSteps);
            }
        }

        private void onVolumeDown() {
            if (OnVolumeDown != null) {
                OnVolumeDown(_VolumeAdjustSteps);
            }
        }

        /// <summary>
        /// The event carries the inverse of the toggle's value, while slider interactivity follows
        /// the toggle value directly.
        /// </summary>
        private void onMute(bool mute) {

            if (OnMute != null) {
                OnMute(!mute);
            }

            _volumeSlider.interactable = !mute;

            MuteChanged(!mute);
        }

        /// <summary>
        /// A user slider move goes first to the mediator, which stores and saves the value, and
        /// then updates the mixer, text and image here.
        /// </summary>
        private void onVolumeChanged(float volume) {
            if (OnVolumeChanged != null) {
                OnVolumeChanged(volume);
            }

            VolumeChanged(volume);
        }



        private float ReturnMuteState(bool mute) {

            return !mute ? _volumeMin : _volumeMax;
        }

        private float ReturnVolumeState(float value) {

            // Clamps to the mixer range before the value reaches the slider, while the mixer and
            // image receive the unclamped value.
            return Mathf.Clamp(value, _volumeMin, _volumeMax);
        }

        private float ReturnVolumeBetweenZeroAndOne(float value) {

            return ((value - _volumeMin) * _newRange) / _oldRange;
        }



        #endregion
    }
}
