/*
 * Destroys its GameObject after playback ends. While the play flag is set, Update calls Stop once
 * the handler no longer reports playing. onEnd clears the flag, which stops that polling, and
 * schedules destruction after _delayDestroy seconds.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config {
    public class DestroyAudioHandlerAfterPlaying : ReactOnAudio {

        [Header("Destroy after delay")]
        [SerializeField]
        private float _delayDestroy;

        protected override void onEnd() {
            base.onEnd();

            Destroy();

            Debug.Log("Destory!");

        }

        private void Update() {

            if (!_isEnabled) {
                return;
            }

            if (!_audioHandler.IsPlaying()) {
                _audioHandler.Stop();
            }
        }

        private void Destroy() {
            _isEnabled = false;

            Destroy(gameObject, _delayDestroy);
        }
    }
}
