/*
 * Base for components that react to an IAudioHandler on the same GameObject. Awake caches the
 * handler, and OnEnable and OnDisable subscribe and unsubscribe its start and end events.
 * _isEnabled is true from a play start until the matching end. Subclasses that override these
 * hooks must call base to keep the flag and subscriptions correct.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace WelbeVel.Modules.Settings.Config {
    public class ReactOnAudio : MonoBehaviour {

        #region Data
        protected IAudioHandler _audioHandler;
        protected bool _isEnabled;
        #endregion

        protected virtual void Awake() {

            _audioHandler = GetComponent<IAudioHandler>();

            _isEnabled = false;
        }
        protected virtual void OnEnable() {

            if(_audioHandler == null) {
                return;
            }

            _audioHandler.OnPlayStart += onPlay;
            _audioHandler.OnPlayEnd += onEnd;
        }

        protected virtual void OnDisable() {

            if (_audioHandler == null) {
                return;
            }

            _audioHandler.OnPlayStart -= onPlay;
            _audioHandler.OnPlayEnd -= onEnd;
        }

        protected virtual void onPlay() {

            _isEnabled = true;
        }

        protected virtual void onEnd() {

            _isEnabled = false;
        }
    }
}
