/*
 * Sets up the settings module's Strange bindings. It creates three separate AudioModel instances
 * and binds each as IAudioModel under its own SettingTypes name, so the per-channel mediators and
 * StartSettingsCommand share one model per channel. It also shares the show and hide signals
 * across contexts, runs StartSettingsCommand on StartSignal, and pairs each settings view type
 * with its mediator.
 */
using UnityEngine;
using strange.extensions.context.api;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Settings.Audio.Models;
using WelbeVel.Modules.Settings.Audio.Views;
using WelbeVel.Modules.Settings.Controllers;
using WelbeVel.Modules.Settings.Views;

namespace WelbeVel.Modules.Settings.Config {
    public class SettingsContext : SignalContext {

        private WelbeVel.Modules.Settings.Audio.Models.IAudioModel _masterModel;
        private WelbeVel.Modules.Settings.Audio.Models.IAudioModel _musicModel;
        private WelbeVel.Modules.Settings.Audio.Models.IAudioModel _soundModel;

        public SettingsContext(MonoBehaviour view) : base(view) {
        }

        public SettingsContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) {
        }

        protected override void mapBindings() {

            // Must come before the model bindings, because ToValue takes the current field values
            // and the fields are null until they are created here.
            Instantiate();

            //Signals
            injectionBinder.Bind<ShowSettingsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<HideSettingsSignal>().ToSingleton().CrossContext();
            
            //Models
            injectionBinder.Bind<IAudioModel>().ToValue(_masterModel).ToName(SettingTypes.AUDIO_MASTER).ToSingleton();
            injectionBinder.Bind<IAudioModel>().ToValue(_musicModel).ToName(SettingTypes.AUDIO_MUSIC).ToSingleton();
            injectionBinder.Bind<IAudioModel>().ToValue(_soundModel).ToName(SettingTypes.AUDIO_SOUND).ToSingleton();
            
            //Commands
            commandBinder.Bind<StartSignal>().To<StartSettingsCommand>().Once();

            //Mediators/Views - Master
            mediationBinder.Bind<MasterSettingsView>().To<MasterSettingsMediator>();
            mediationBinder.Bind<MusicSettingsView>().To<MusicSettingsMediator>();
            mediationBinder.Bind<SoundSettingsView>().To<SoundSettingsMediator>();


            //Mediators/Views - Button

            mediationBinder.Bind<SettingsView>().To<SettingsMediator>();
            mediationBinder.Bind<HideSettingsView>().To<HideSettingsMediator>();
          

        }

        private void Instantiate() {
            _masterModel = new AudioModel();
            _musicModel = new AudioModel();
            _soundModel = new AudioModel();
        }
        
    }
}
