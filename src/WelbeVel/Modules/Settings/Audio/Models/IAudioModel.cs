/*
 * Declares a volume-and-mute model whose two read-only values change only through its set, step
 * and range methods.
 */
namespace WelbeVel.Modules.Settings.Audio.Models {
    public interface IAudioModel {

        float Volume { get; }
        bool Mute { get; }

        void SetVolume(float volume);
        void SetMute(bool mute);
        void AddVolume(float steps);
        void SubstractVolume(float steps);
        void SetMinMaxValues(float min, float max);
    }
}
