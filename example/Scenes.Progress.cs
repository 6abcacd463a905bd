// The Settings scene, the level-up and quit notifications, and the Debugging scene.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using WelbeVel.Modules.Debugging.Views;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Notifications.Views;
using WelbeVel.Modules.Settings.Audio.Views;
using WelbeVel.Modules.Settings.Views;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        static partial void SettingsViews(GameObject root)
        {
            GameObject settings = Fading(root, "SettingsPanel", 0.3f).gameObject;
            Add<SettingsView>(settings);
            var mixer = new AudioMixer { name = "AudioMixer" };
            AudioSettings<MasterSettingsView>(settings, "Master", mixer);
            AudioSettings<MusicSettingsView>(settings, "Music", mixer);
            AudioSettings<SoundSettingsView>(settings, "Sound", mixer);
            Button close = Button(settings, "SettingsCloseButton", "Close");
            Add<HideSettingsView>(close.gameObject, "_button", close);
        }

        static void AudioSettings<T>(GameObject parent, string name, AudioMixer mixer) where T : BaseAudioSettingsView
        {
            GameObject go = Go(parent, name);
            Label(go, name + "Label", name);
            Slider slider = Add<Slider>(Go(go, name + "Slider"));
            Add<T>(go, "_exposedParameter", name + "Volume", "_audioMixer", mixer,
                "_volumeUpButton", Button(go, name + "UpButton", "+"), "_volumeDownButton", Button(go, name + "DownButton", "-"),
                "_volumeSlider", slider, "_volumeImage", Bar(go, name + "Bar"), "_volumeText", Label(go, name + "Text"),
                "_volumeTextInPercentage", true, "_muteButton", Add<Toggle>(Go(go, name + "MuteToggle")));
        }

        static partial void ProgressNotifications(GameObject root)
        {
            GameObject levelUp = Go(root, "LevelUpNotification");
            GameObject panel = Go(levelUp, "LevelUpPanel");
            Add<LevelUpNotificationView>(levelUp, "_notificationType", NotificationType.LevelUp, "_notificationObject", panel,
                "_titleLabel", Label(panel, "LevelUpTitle", "Level up!"), "_currentLevelLabel", Label(panel, "LevelUpLevel"),
                "_unlockedXItemsLabel", Label(panel, "LevelUpItems"), "_closeButton", Button(panel, "LevelUpCloseButton", "X"));

            GameObject quit = Go(root, "QuitNotification");
            panel = Go(quit, "QuitPanel");
            Add<QuitGameNotificationView>(quit, "_notificationType", NotificationType.QuitGame, "_notificationObject", panel,
                "_titleLabel", Label(panel, "QuitTitle", "Quit"), "_questionLabel", Label(panel, "QuitQuestion", "Do you want to quit the game?"),
                "_yesButton", Button(panel, "QuitYesButton", "Y"), "_noButton", Button(panel, "QuitNoButton", "N"),
                "_closeButton", Button(panel, "QuitCloseButton", "X"));
        }

        static partial void DebugViews(GameObject root)
        {
            GameObject gold = Go(root, "DebugGold");
            DebugCurrencyView currency = Add<DebugCurrencyView>(gold, "_amount", 100);
            Button(gold, "DebugAddGoldButton", "+100 gold").onClick.AddListener(currency.AddCurrency);
            Button(gold, "DebugSubtractGoldButton", "-100 gold").onClick.AddListener(currency.SubtractCurrency);
            GameObject xp = Go(root, "DebugXP");
            DebugExperienceView experience = Add<DebugExperienceView>(xp, "_amount", 60);
            Button(xp, "DebugAddXPButton", "+60 XP").onClick.AddListener(experience.Add);
        }
    }
}
