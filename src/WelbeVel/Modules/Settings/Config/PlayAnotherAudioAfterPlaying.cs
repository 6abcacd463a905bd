/*
 * Chains sounds: when the handler on this object ends playback, it plays the IAudioHandler found
 * on another GameObject set in the inspector.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config {
    public class PlayAnotherAudioAfterPlaying : ReactOnAudio {

        #region Data

        private IAudioHandler _anotherAudioHandler;

        [Header("The AudioHandler needs to be played")]
        [SerializeField]
        private GameObject _anotherAudioHandlerTarget;
        #endregion

        /// <summary>
        /// Calls base first so this object's handler is cached. A missing target, or a target
        /// without a handler, means nothing plays next.
        /// </summary>
        protected override void Awake() {
            base.Awake();

            if (_anotherAudioHandlerTarget != null) {
                _anotherAudioHandler = _anotherAudioHandlerTarget.GetComponent<IAudioHandler>();
            }
        }

        protected override void onEnd() {
            base.onEnd();

            if (_anotherAudioHandler != null) {
                _anotherAudioHandler.Play();
            }
        }
    }
}
