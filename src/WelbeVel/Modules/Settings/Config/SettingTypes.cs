/*
 * Names the three audio settings: master, music and sound.
 */
namespace WelbeVel.Modules.Settings.Config {
    public enum SettingTypes {
        AUDIO_MASTER,
        AUDIO_MUSIC,
        AUDIO_SOUND
    }
}
