/*
 * Plays a particle effect when the object is notified, optionally moved to the pointer position,
 * rescaled and delayed. onNotify prepares the particle system's transform and then calls
 * StartEffect. StartEffect either plays the effect at once or starts the Delay coroutine, which
 * plays it after the set number of seconds. Both paths check and set _isPlaying, so one
 * notification plays the effect at most once. Each new notification clears the flag so the effect
 * can play again.
 */
using System.Collections;

using UnityEngine;

namespace WelbeVel.Modules.Objectives.Config
{
    [AddComponentMenu("WelbeVel/Objectives/Play Effect When Notifyed")]
    public class PlayEffectWhenNotifyed : NotifyedObject
    {
        /// <summary>
        /// Optional. Every step that touches it skips or returns when it is unassigned, so a
        /// missing system gives the notification no visible effect.
        /// </summary>
        [Header("Notify Effect")]
        [SerializeField]
        private ParticleSystem _particleSystem;

        [SerializeField]
        [Header("Play Effect at touch location")]
        private bool _playEffectAtTouch;

        /// <summary>
        /// Counted in seconds with Time.deltaTime inside Delay. Any value at or below zero plays on
        /// the same call.
        /// </summary>
        [SerializeField]
        [Header("Delay the effect, if 0 delay will be ignored")]
        private float _delay;
        /// <summary>
        /// Set by PlayEffect and checked by both play paths. onNotify clears it so a later
        /// notification can play again.
        /// </summary>
        private bool _isPlaying;

        /// <summary>
        /// Compared with Vector3.zero as a whole, so a scale such as (1, 0, 0) is still applied.
        /// </summary>
        [Header("Custom Scale of the effect, if 0.0.0 scale will be ignored")]
        [SerializeField]
        private Vector3 _scale = Vector3.zero;
        private Vector3 _startLocation = Vector3.zero;

        protected override void onNotify()
        {
            _isPlaying = false;

            if (_particleSystem != null)
            {
                _startLocation = _particleSystem.transform.localPosition;
            }

            if (_playEffectAtTouch)
            {
                // Input.mousePosition is the pointer or last touch position in pixels. Camera.main
                // needs a camera tagged MainCamera in the scene.
                Vector3 touch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Flattens the point onto z = 0 before it is assigned as the particle system's
                // local position.
                touch.z = 0f;
                SetLocation(touch);
            }

            if (_scale != Vector3.zero)
            {
                SetScale();
            }

            StartEffect();
        }

        private void StartEffect()
        {
            if (_delay > 0f)
            {
                // The coroutine plays the effect later. The check below fails for this same delay,
                // so only one path runs.
                StartCoroutine(Delay());
            }

            if (_delay <= 0f && !_isPlaying)
            {
                PlayEffect();
            }
        }

        private void PlayEffect()
        {
            _isPlaying = true;

            if (_particleSystem != null)
            {
                // Play(true) also starts child particle systems.
                _particleSystem.Play(true);
            }
        }

        private void SetLocation(Vector3 location)
        {
            if (_particleSystem == null)
            {
                return;
            }

            _particleSystem.transform.localPosition = location;
        }

        private void SetScale()
        {
            if (_particleSystem == null)
            {
                return;
            }

            _particleSystem.transform.localScale = _scale;
        }

        private IEnumerator Delay()
        {
            // Example: with _delay 0.5 and frames of about 0.016 s, the counter passes 0.5 on
            // roughly the 32nd frame, which plays the effect, and then the loop ends.
            float counter = 0f;

            while (counter < _delay)
            {
                counter += Time.deltaTime;

                if (counter >= _delay && !_isPlaying)
                {
                    PlayEffect();
                }

                yield return null;
            }

            StopCoroutine(Delay());
        }
    }
}
