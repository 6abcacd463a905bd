/*
 * Checks persistent progress and main-menu services: gold and experience kept across a restart,
 * the level-up and quit notifications, audio settings, the debug buttons, and unit tests of the
 * Experience and Currency models. TestGame.Boot returns a save handle, and passing it to a later
 * Boot reloads that save. The helpers read currency and experience from the PersistantData context
 * and record notifications sent through Main's ShowNotificationSignal. AssertVolume checks one
 * audio channel end to end, reading a private mixer field and the mediator's Model property by
 * reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Settings.Audio.Models;
using WelbeVel.Modules.Settings.Audio.Views;

namespace WelbeVel.Tests
{
    public class ProgressTests
    {
        static ICurrency Currency() { return TestGame.ContextOf("PersistantData").injectionBinder.GetInstance<ICurrency>(); }

        static IExperience Experience() { return TestGame.ContextOf("PersistantData").injectionBinder.GetInstance<IExperience>(); }

        static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

        static float Fill(string name) { return Host.Find(name).GetComponent<Image>().fillAmount; }

        static void Key(KeyCode key) { Host.KeyUp(key); Host.Step(); }

        /// <summary>
        /// The listener must be attached before anything is triggered. The returned list fills as
        /// notifications are dispatched.
        /// </summary>
        static List<NotificationType> Shown()
        {
            var shown = new List<NotificationType>();
            TestGame.ContextOf("Main").injectionBinder.GetInstance<ShowNotificationSignal>().AddListener(shown.Add);
            return shown;
        }

        [Fact]
        public void GoldAndExperienceAreKeptAcrossARestart()
        {
            string save = TestGame.Boot();
            TestGame.ToMainMenu();
            Assert.Equal(0f, Fill("XPBar"));
            // 120 XP shows level 1, a text of 20 and a bar of 20/150. These figures fit thresholds
            // of 100 and 250: 120 − 100 = 20, over a gap of 250 − 100 = 150.
            Currency().AddAmount(250);
            Experience().Add(120);
            Assert.Equal("250", Text("GoldText"));

            TestGame.Boot(save);
            TestGame.ToMainMenu();
            Assert.Equal(250, Currency().Amount);
            Assert.Equal(120, Experience().EXP);
            Assert.Equal("250", Text("GoldText"));
            Assert.Equal("1", Text("LevelText"));
            Assert.Equal("20", Text("XPText"));
            Assert.Equal(20f / 150f, Fill("XPBar"), 4);

            // A saved unlimited mode starts with the most gold.
            PlayerPrefs.SetInt("CURRENCY__UnlimitedMode", 1);
            TestGame.Boot(save);
            TestGame.ToMainMenu();
            Assert.Equal("99999", Text("GoldText"));
        }

        [Fact]
        public void ExperiencePastAThresholdShowsTheLevelUpNotificationWithTheNewLevel()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            Experience().Add(90);
            Assert.Null(Host.Find("LevelUpPanel"));
            // 90 + 200 = 290 passes two thresholds in one call, yet a single panel opens and shows
            // the resulting level, 2.
            Experience().Add(200);
            Assert.NotNull(Host.Find("LevelUpPanel"));
            Assert.Equal("2", Text("LevelUpLevel"));
            Assert.Equal("You unlocked 10 new items", Text("LevelUpItems"));
            TestGame.Click("LevelUpCloseButton");
            Assert.Null(Host.Find("LevelUpPanel"));
        }

        [Fact]
        public void EscapeShowsTheQuitNotificationOnceNoAndCloseCloseItAndYesQuits()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            List<NotificationType> shown = Shown();
            // A second Escape while the quit panel is open sends no second notification.
            Key(KeyCode.Escape);
            Key(KeyCode.Escape);
            Assert.Equal(new[] { NotificationType.QuitGame }, shown);
            Assert.Equal("Do you want to quit the game?", Text("QuitQuestion"));
            TestGame.Click("QuitNoButton");
            Assert.Null(Host.Find("QuitPanel"));
            Assert.False(Host.QuitRequested);
            Key(KeyCode.Escape);
            Assert.NotNull(Host.Find("QuitPanel"));
            TestGame.Click("QuitCloseButton");
            Assert.Null(Host.Find("QuitPanel"));
            Key(KeyCode.Escape);
            // Each Escape after the panel was closed sends a new notification, three in all.
            Assert.Equal(3, shown.Count);
            TestGame.Click("QuitYesButton");
            Assert.True(Host.QuitRequested);
        }

        static void AssertVolume(string name, float volume, string text)
        {
            GameObject go = Host.Find(name);
            var view = go.GetComponent<BaseAudioSettingsView>();
            // The mixer sits in a private field of the view, so it is read by reflection.
            var mixer = (AudioMixer)typeof(BaseAudioSettingsView).GetField("_audioMixer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            BaseAudioSettingsMediator mediator = go.GetComponent<BaseAudioSettingsMediator>();
            var model = (IAudioModel)mediator.GetType().GetProperty("Model").GetValue(mediator);
            Assert.Equal(volume, model.Volume);
            // Each channel's mixer parameter is named after the channel with Volume appended.
            Assert.True(mixer.GetFloat(name + "Volume", out float mixed));
            Assert.Equal(volume, mixed);
            Assert.Equal(volume, Host.Find(name + "Slider").GetComponent<Slider>().value);
            Assert.Equal(text, Text(name + "Text"));
            // Volumes run from −80 to 0, and the bar fill is (v + 80) / 80. For example, −10 gives
            // 0.875, which the text shows as 87.5.
            Assert.Equal((volume + 80) / 80, Fill(name + "Bar"), 4);
        }

        [Fact]
        public void SettingsOpenCloseAndVolumesChangeModelMixerSliderTextAndBarAndAreRestored()
        {
            string save = TestGame.Boot();
            TestGame.ToMainMenu();
            CanvasGroup panel = Host.Find("SettingsPanel").GetComponent<CanvasGroup>();
            Assert.Equal(0f, panel.alpha);
            TestGame.Click("SettingsButton");
            Host.Wait(0.5f);
            Assert.Equal(1f, panel.alpha);
            AssertVolume("Master", 0, "100");
            TestGame.Click("MasterDownButton");
            // Each Down click lowers the volume by 10.
            AssertVolume("Master", -10, "87.5");
            TestGame.Click("MusicDownButton");
            TestGame.Click("MusicDownButton");
            TestGame.Click("MusicUpButton");
            // Two Down clicks and one Up click leave a net change of −10.
            AssertVolume("Music", -10, "87.5");
            // Setting the slider directly carries through to the model, mixer, text and bar: −40
            // gives (−40 + 80) / 80 = 0.5, shown as 50.
            Host.Find("SoundSlider").GetComponent<Slider>().value = -40;
            AssertVolume("Sound", -40, "50");
            TestGame.Click("MasterMuteToggle");
            // Mute disables the slider, and unmuting enables it again.
            Assert.False(Host.Find("MasterSlider").GetComponent<Slider>().interactable);
            TestGame.Click("MasterMuteToggle");
            Assert.True(Host.Find("MasterSlider").GetComponent<Slider>().interactable);
            TestGame.Click("SettingsCloseButton");
            Host.Wait(0.5f);
            Assert.Equal(0f, panel.alpha);

            TestGame.Boot(save);
            TestGame.ToMainMenu();
            // All three volumes come back from the save after the restart.
            AssertVolume("Master", -10, "87.5");
            AssertVolume("Music", -10, "87.5");
            AssertVolume("Sound", -40, "50");
        }

        [Fact]
        public void DebugToolsAddAndSubtractGoldAndAddExperience()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            TestGame.Click("DebugAddGoldButton");
            TestGame.Click("DebugAddGoldButton");
            TestGame.Click("DebugSubtractGoldButton");
            // Two adds and one subtract leave a net of 100.
            Assert.Equal(100, Currency().Amount);
            Assert.Equal("100", Text("GoldText"));
            TestGame.Click("DebugAddXPButton");
            Assert.Equal(60, Experience().EXP);
            Assert.Equal("60", Text("XPText"));
            // A single XP add gives 60 and a bar of 0.6, which fits a first threshold of 100.
            Assert.Equal(0.6f, Fill("XPBar"), 4);
        }

        [Fact]
        public void VolumeButtonsStayWithinTheMixerRange()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            TestGame.Click("SettingsButton");
            // Up at 0 stays at 0. Nine Down clicks would reach −90, but the volume stops at −80.
            TestGame.Click("MasterUpButton");
            AssertVolume("Master", 0, "100");
            for (int i = 0; i < 9; i++) { TestGame.Click("MasterDownButton"); }
            AssertVolume("Master", -80, "0");
        }

        [Fact]
        public void QuitNotificationStillShowsAfterALevelUpNotification()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            // 101 passes only the first threshold, so the panel shows level 1. After it is closed,
            // Escape still opens the quit panel.
            Experience().Add(101);
            Assert.Equal("1", Text("LevelUpLevel"));
            Assert.Null(Host.Find("QuitPanel"));
            TestGame.Click("LevelUpCloseButton");
            Key(KeyCode.Escape);
            Assert.NotNull(Host.Find("QuitPanel"));
            Assert.Null(Host.Find("LevelUpPanel"));
        }

        [Theory]
        [InlineData(0, 0, 0, 100)]
        [InlineData(100, 0, 0, 100)]
        [InlineData(101, 1, 100, 250)]
        [InlineData(450, 2, 250, 450)]
        [InlineData(451, 3, 450, 100000)]
        public void ExperienceGivesTheThresholdsBelowAndAtTheCurrentLevel(int exp, int level, int last, int next)
        {
            // With thresholds 100, 250 and 450, the level counts the thresholds strictly passed:
            // 100 is still level 0 and 101 is level 1. Past the last threshold, the next value is
            // 100000.
            var experience = new Experience("XP", new[] { 100, 250, 450 });
            experience.SetCurrentAmount(exp);
            Assert.Equal(last, experience.GetXPForLastLevel());
            Assert.Equal(next, experience.GetXPForNextLevel());
            Assert.Equal(level, experience.Level);
        }

        [Fact]
        public void ExperienceRaisesLevelUpOnlyWhenAThresholdIsPassed()
        {
            var experience = new Experience("XP", new[] { 100, 250, 450 });
            int levelUps = 0, changed = -1;
            experience.OnLevelUp += () => levelUps++;
            experience.OnXpChanged += exp => changed = exp;
            // Reaching exactly 100 raises no level-up, but one more point does. Reaching exactly
            // 250 adds none. OnXpChanged receives the running total.
            experience.Add(100);
            Assert.Equal(0, levelUps);
            Assert.Equal(100, changed);
            experience.Add(1);
            Assert.Equal(1, levelUps);
            experience.Add(149);
            Assert.Equal(1, levelUps);
            Assert.Equal(250, changed);
        }

        [Fact]
        public void CurrencyIsClampedToItsRangeAndUnlimitedModeFillsIt()
        {
            var currency = new Currency("Gold", 0, 500, false);
            int changed = -1;
            currency.OnCurrencyChanged += amount => changed = amount;
            // 800 is capped at 500 and 900 taken away stops at 0. Each change raises
            // OnCurrencyChanged with the clamped amount.
            currency.AddAmount(800);
            Assert.Equal(500, currency.Amount);
            Assert.Equal(500, changed);
            currency.SubtractAmount(900);
            Assert.Equal(0, currency.Amount);
            Assert.Equal(0, changed);
            // Turning unlimited mode on sets the amount to 500 and reports it. While the mode is
            // on, subtracting leaves the amount at 500.
            currency.SetUnlitimedMode(true);
            Assert.Equal((500, 500), (currency.Amount, changed));
            currency.SubtractAmount(120);
            Assert.Equal((500, 500), (currency.Amount, changed));
        }
    }
}
