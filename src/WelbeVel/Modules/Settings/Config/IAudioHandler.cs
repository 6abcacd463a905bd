/*
 * Declares playback control over a settable clip, with events raised when playback starts and
 * ends.
 */
using System;
using UnityEngine;

namespace WelbeVel.Modules.Settings.Config {
    public interface IAudioHandler {

        event Action OnPlayStart;
        event Action OnPlayEnd;

        void Play();
        void Stop();
        bool IsPlaying();
        void SetAudioClip(AudioClip clip);
    }
}
