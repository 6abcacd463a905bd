/*
 * Plays a sound through an IAudioHandler found on a chosen GameObject whenever the object is
 * notified. The handler is looked up once in Awake, after the base setup, and a missing target or
 * handler leaves notifications silent.
 */
using UnityEngine;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class PlaySoundWhenNotifyed : NotifyedObject
    {
        [SerializeField]
        [Header("The target who plays the sound effect")]
        private GameObject _audioHandlerTarget;
        private IAudioHandler _audioHandler;

        protected override void Awake()
        {
            base.Awake();

            if (_audioHandlerTarget != null)
            {
                _audioHandler = _audioHandlerTarget.GetComponent<IAudioHandler>();
            }
        }

        protected override void onNotify()
        {
            if (_audioHandler != null)
            {
                _audioHandler.Play();
            }
        }
    }
}
