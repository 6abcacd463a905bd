/*
 * Binds the music volume panel to the model injected under SettingTypes.AUDIO_MUSIC. Each volume
 * change is written to PlayerPrefs under that name, which StartSettingsCommand reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine.Audio;
using WelbeVel.Modules.Settings.Audio.Models;
using WelbeVel.Modules.Settings.Audio.Views;
using WelbeVel.Modules.Settings.Config;

namespace WelbeVel.Modules.Settings.Audio.Views {
    public class MusicSettingsMediator : BaseAudioSettingsMediator {

        [Inject]
        public MusicSettingsView View { get; set; }

        [Inject(SettingTypes.AUDIO_MUSIC)]
        public IAudioModel Model { get; set; }

        public override void OnRegister() {
            base.OnRegister();

            SetAudioModel(Model);
        }

        private void Start() {
            Load();
        }

        /// <summary>
        /// Saves the value in mixer units, exactly as the view reports it.
        /// </summary>
        protected override void Save(float volume) {
            PlayerPrefs.SetFloat(SettingTypes.AUDIO_MUSIC.ToString(), volume);
        }
    }
}
