/*
 * Loads the three saved channel volumes from PlayerPrefs into the shared models, using the same
 * keys the settings mediators write. A key that was never saved reads as 0, the top of the view's
 * default -80 to 0 range. SetVolume stores these values without clamping.
 */
using WelbeVel.Modules.Settings.Config;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using UnityEngine.SceneManagement;
using WelbeVel.Modules.Settings.Audio.Models;

namespace WelbeVel.Modules.Settings.Controllers {
    public class StartSettingsCommand : Command {

        [Inject(Modules.Settings.Config.SettingTypes.AUDIO_MASTER)]
        public IAudioModel MasterModel { get; set; }

        [Inject(Modules.Settings.Config.SettingTypes.AUDIO_MUSIC)]
        public IAudioModel MusicModel { get; set; }

        [Inject(Modules.Settings.Config.SettingTypes.AUDIO_SOUND)]
        public IAudioModel SoundModel { get; set; }

        public override void Execute() {

            float master = UnityEngine.PlayerPrefs.GetFloat(SettingTypes.AUDIO_MASTER.ToString(), 0);
            float music = UnityEngine.PlayerPrefs.GetFloat(SettingTypes.AUDIO_MUSIC.ToString(), 0);
            float sound = UnityEngine.PlayerPrefs.GetFloat(SettingTypes.AUDIO_SOUND.ToString(), 0);

            MasterModel.SetVolume(master);
            MusicModel.SetVolume(music);
            SoundModel.SetVolume(sound);
        }
    }
}
