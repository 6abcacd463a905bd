/*
 * Holds one channel's volume and mute flag. SetVolume stores any value as given, while AddVolume
 * and SubstractVolume clamp the result to the bounds from SetMinMaxValues.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Audio.Models {
    public class AudioModel : IAudioModel {

        #region Data

        private float _volume;
        private bool _mute;

        private float _min;
        private float _max;
        #endregion

        #region Getter/Setter
        public float Volume {
            get {
                return _volume;
            }
        }

        public bool Mute {
            get {
                return _mute;
            }
        }

        public void SetVolume(float volume) {
            _volume = volume;
        }

        public void SetMute(bool mute) {
            _mute = mute;
        }

        public void AddVolume(float steps) {
            _volume += steps;

            KeepInBounds();
        }

        public void SubstractVolume(float steps) {
            _volume -= steps;

            KeepInBounds();
        }

        public void ChangeMute() {
            _mute = !_mute;
        }

        public void SetMinMaxValues(float min, float max) {
            _min = min;
            _max = max;
        }
        #endregion

        /// <summary>
        /// Both bounds are 0 until SetMinMaxValues runs, so any step before then leaves 0. With
        /// bounds -80 and 0, a volume of -5 plus 10 gives 5, which is clamped to 0.
        /// </summary>
        private void KeepInBounds() {
            _volume = Mathf.Clamp(_volume, _min, _max);
        }
    }
}
