/*
 * Picks one clip at random from the inspector list when the object starts and hands it to an
 * IAudioHandler on the same GameObject. Awake caches the handler so it is ready by the time Start
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Modules.Settings.Config;

public class PlayRandomSound : MonoBehaviour {

    private IAudioHandler _audioHandler;

    [Header("List with audio clips")]
    [SerializeField]
    private AudioClip[] _audioClips;

    private void Awake() {

        _audioHandler = GetComponent<IAudioHandler>();
    }

    private void Start() {
        SetRandomAudioClip();
    }

    private void SetRandomAudioClip() {

        if(_audioClips == null || _audioClips.Length <= 0) {
            return;
        }

        // Integer Random.Range excludes the upper bound, so with three clips index is 0, 1 or 2.
        int index = Random.Range(0, _audioClips.Length);
        AudioClip current = _audioClips[index];

        if(_audioHandler != null) {
            _audioHandler.SetAudioClip(current);
        }

    }



}
