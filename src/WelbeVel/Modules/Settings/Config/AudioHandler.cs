/*
 * Wraps the AudioSource on this game object and reports when playback starts and ends. Play starts
 * the source, sets _isPlaying and raises OnPlayStart. Update raises OnPlayEnd on the first frame
 * the flagged source is no longer playing, then clears the flag. All other methods use the source
 * cached in Awake.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config {
    public class AudioHandler : MonoBehaviour, IAudioHandler {

        private AudioSource _audioSource;
        private bool _isPlaying;

        public event Action OnPlayStart;
        public event Action OnPlayEnd;

        private void Awake() {
            _audioSource = GetComponent<AudioSource>();
        }

        private void Update() {
            if (_isPlaying && !_audioSource.isPlaying) {
                _isPlaying = false;

                if (OnPlayEnd != null) OnPlayEnd();
            }
        }

        public void Play() {
            _audioSource.Play();
            _isPlaying = true;

            if (OnPlayStart != null) OnPlayStart();
        }

        /// <summary>
        /// Leaves _isPlaying set, so the next Update still raises OnPlayEnd.
        /// </summary>
        public void Stop() {
            _audioSource.Stop();
        }

        /// <summary>
        /// Reads the source directly rather than _isPlaying.
        /// </summary>
        public bool IsPlaying() {
            return _audioSource.isPlaying;
        }

        public void SetAudioClip(AudioClip clip) {
            _audioSource.clip = clip;
        }
    }
}
