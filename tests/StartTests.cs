/*
 * Checks the start-up sequence. After one second only the Main context exists and there is no
 * start button. After six seconds in total the button appears and each listed module has its
 * context. Clicking start loads the MainMenu context, where gold and level both read zero and the
 * Spa button is shown.
 */
using UnityEngine;
using Xunit;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadingShowsStartButtonAfterLoadingTimeAndLoadsEveryModule()
        {
            TestGame.Boot();
            Host.Wait(1);
            Assert.Null(Host.Find("StartButton"));
            Assert.IsType<MainContext>(TestGame.ContextOf("Main"));
            Host.Wait(5);
            Assert.NotNull(Host.Find("StartButton"));
            foreach (string module in new[] { "Settings", "PersistantData", "Ads", "Analytics", "IAP", "Database", "Notifications", "Debugging" })
            {
                Assert.NotNull(TestGame.ContextOf(module));
            }
        }

        [Fact]
        public void ClickingStartOpensMainMenuWithGoldAndExperience()
        {
            TestGame.Boot();
            Assert.Null(TestGame.ContextOf("MainMenu"));
            TestGame.ToMainMenu();
            Assert.IsType<MainMenuContext>(TestGame.ContextOf("MainMenu"));
            // After the click the start button is still in the scene but can no longer be pressed,
            // so start cannot run twice.
            Assert.False(Host.Find("StartButton").GetComponent<UnityEngine.UI.Button>().interactable);
            string look = Example.Game.Look();
            Assert.Contains("GoldText: \"0\"", look);
            Assert.Contains("LevelText: \"0\"", look);
            Assert.Contains("SpaButton: [button] \"Spa\"", look);
        }
    }
}
