/*
 * Drives the whole game end to end. Each test boots through TestGame, opens a mini game from the
 * main menu and plays it with simulated clicks, trigger enters and exits, and waited time through
 * Host. Open boots, picks a game and option, and waits for the scene. Touch holds a trigger for a
 * set time and Untouch releases it for one frame. The other helpers read object presence, button
 * and objective state, label text, and instances bound in a named scene's injection binder. The
 * tests cover which context and database content a choice loads, state progress, switching, reset,
 * close, the result screen and its rewards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Objectives.Views;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Tests
{
    public class MiniGameTests
    {
        /// <summary>
        /// The default option is Option1. The short wait lets the chosen scene load before its
        /// objects are queried.
        /// </summary>
        static void Open(string game, string option = "Option1")
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            TestGame.Click(game + "Button");
            TestGame.Click(option);
            Host.Wait(0.1f);
        }

        /// <summary>
        /// The hold time decides the outcome: these tests hold 1.1 seconds to finish an objective,
        /// while 0.5 or 0.6 second holds leave it unfinished.
        /// </summary>
        static void Touch(string name, float seconds)
        {
            Host.TriggerEnter(Host.Find(name));
            Host.Wait(seconds);
        }

        /// <summary>
        /// The single Step lets the release be processed. Progress already made is kept, as the
        /// Pedicure test shows.
        /// </summary>
        static void Untouch(string name)
        {
            Host.TriggerExit(Host.Find(name));
            Host.Step();
        }

        /// <summary>
        /// An object counts as shown whenever Host.Find returns it.
        /// </summary>
        static bool Shown(string name) { return Host.Find(name) != null; }

        static bool Interactable(string name) { return Host.Find(name).GetComponent<Button>().interactable; }

        static bool Enabled(string objective) { return Host.Find(objective).GetComponent<BaseObjectiveView>().IsEnabled; }

        /// <summary>
        /// Resolves T from the injection binder of the named scene's context, for example the
        /// repositories from Database and the currency from PersistantData.
        /// </summary>
        static T Get<T>(string scene) { return TestGame.ContextOf(scene).injectionBinder.GetInstance<T>(); }

        static string Text(string name) { return Host.Find(name).GetComponent<Text>().text; }

        // Completes the two objectives of a 2D-trigger game's first state.
        static void FirstState(string game)
        {
            // Objective 1 goes first, because a later objective does nothing until the one before
            // it is done, as the Makeup test shows.
            Touch(game + "Objective1", 1.1f);
            Touch(game + "Objective2", 1.1f);
        }

        [Fact]
        public void ChoosingGameAndOptionLoadsItsSceneAndPointsRepositoriesAtIt()
        {
            // Spa with Option2 repoints the Database repositories: every item ID carries the
            // Spa_Option2_ prefix, and image ID SpaItem1 resolves to sprite Spa_Option2_1.
            Open("Spa", "Option2");
            Assert.IsType<SpaContext>(TestGame.ContextOf("Spa"));
            Assert.All(Get<IItemRepository>("Database").GetAll(), item => Assert.StartsWith("Spa_Option2_", item.UniqueID));
            Assert.Equal("Spa_Option2_1", Get<IImageIDRepository>("Database").Get("SpaItem1").SpriteName);

            // Closing Spa and choosing another game repoints the same repositories. Dressup gets
            // its own context type, while Makeup uses the base one.
            TestGame.Click("SpaCloseButton");
            TestGame.Click("DressupButton");
            TestGame.Click("Option4");
            // One frame lets the scene switch take effect before the context is read.
            Host.Step();
            Assert.IsType<DressupMiniGamesContext>(TestGame.ContextOf("Dressup"));
            Assert.All(Get<IItemRepository>("Database").GetAll(), item => Assert.StartsWith("Dressup_Option4_", item.UniqueID));

            TestGame.Click("DressupCloseButton");
            TestGame.Click("MakeupButton");
            TestGame.Click("Option1");
            Host.Step();
            Assert.IsType<BaseMiniGamesContext>(TestGame.ContextOf("Makeup"));
        }

        [Fact]
        public void PlayingCompletesStatesAndTheNextPromptLeadsOn()
        {
            Open("Manicure");
            // Until the first state is done, neither the next-state prompt nor the second state's
            // objective exists.
            Assert.False(Shown("ManicureNextStateButton"));
            Assert.False(Shown("ManicureObjective3"));
            FirstState("Manicure");
            Assert.True(Shown("ManicureState1Done"));
            Assert.True(Shown("ManicureNextStateButton"));

            // The prompt advances to the next state, and both the prompt and the first state's
            // objectives disappear.
            TestGame.Click("ManicureNextStateButton");
            Assert.False(Shown("ManicureNextStateButton"));
            Assert.False(Shown("ManicureObjective1"));
            Touch("ManicureObjective3", 1.1f);
            Assert.True(Shown("ManicureState2Done"));
            // After Manicure's last state, no prompt appears, Next is no longer interactable, and
            // Prev stays interactable.
            Assert.False(Shown("ManicureNextStateButton"));
            Assert.False(Interactable("ManicureNextButton"));
            Assert.True(Interactable("ManicurePrevButton"));
        }

        [Fact]
        public void DressupObjectivesAreClickedButtons()
        {
            // Dressup objectives finish on a button click rather than on held touch time.
            Open("Dressup");
            TestGame.Click("DressupObjective1");
            TestGame.Click("DressupObjective2");
            Assert.True(Shown("DressupState1Done"));
            TestGame.Click("DressupNextButton");
            TestGame.Click("DressupObjective3");
            Assert.True(Shown("DressupState2Done"));
        }

        [Fact]
        public void ResetResetsStatesObjectivesAndResultAndReturnsToTheFirstState()
        {
            Open("Spa");
            FirstState("Spa");
            TestGame.Click("SpaNextButton");
            // Leaves partial progress on objective 3 before the reset.
            Touch("SpaObjective3", 0.6f);
            TestGame.Click("SpaResetButton");

            // Reset returns to the first state with its objectives back and disables Prev.
            Assert.True(Shown("SpaObjective1"));
            Assert.False(Shown("SpaState1Done"));
            Assert.False(Interactable("SpaPrevButton"));

            // State 1 is not done after 0.5 seconds on objective 1, a release, and 1.1 seconds on
            // objective 2. It is done once objective 1 gets another 0.6 seconds, so time held
            // before a release still counts.
            Touch("SpaObjective1", 0.5f);
            Untouch("SpaObjective1");
            Touch("SpaObjective2", 1.1f);
            Assert.False(Shown("SpaState1Done"));
            Touch("SpaObjective1", 0.6f);
            Assert.True(Shown("SpaState1Done"));
            Assert.True(Shown("SpaNextStateButton"));

            // A second reset clears the finished first state and its prompt. A 0.6 second hold on
            // objective 3 then leaves state 2 unfinished.
            TestGame.Click("SpaResetButton");
            Assert.False(Shown("SpaNextStateButton"));
            TestGame.Click("SpaNextButton");
            Touch("SpaObjective3", 0.6f);
            Assert.False(Shown("SpaState2Done"));

            // Ending with no state completed gives zero gold, an empty first star bar and no
            // change to the stored currency.
            TestGame.Click("SpaEndButton");
            Host.Wait(2);
            Assert.Equal("Gold : 0", Text("ResultGoldText"));
            Assert.Equal(0f, Host.Find("Star1Bar").GetComponent<Image>().fillAmount);
            Assert.Equal(0, Get<ICurrency>("PersistantData").Amount);
        }

        [Fact]
        public void EndShowsResultAddsRewardsAfterTheBarsAndRemovesTheScene()
        {
            Open("Spa");
            FirstState("Spa");
            TestGame.Click("SpaNextButton");
            // Spa has three states: the two-objective first state, then objectives 3 and 4.
            Touch("SpaObjective3", 1.1f);
            TestGame.Click("SpaNextButton");
            Touch("SpaObjective4", 1.1f);
            TestGame.Click("SpaEndButton");

            // The Spa context is gone as soon as End is clicked. The result texts are set at once,
            // but the menu's gold label reads 0 until the star bars have filled during the wait,
            // and only then are gold and experience credited.
            Assert.Null(TestGame.ContextOf("Spa"));
            Assert.Equal("Xp : 100", Text("ResultXPText"));
            Assert.Equal("Gold : 150", Text("ResultGoldText"));
            Assert.Equal("0", Text("GoldText"));
            Host.Wait(2);
            Assert.All(new[] { "Star1Bar", "Star2Bar", "Star3Bar" }, s => Assert.Equal(1f, Host.Find(s).GetComponent<Image>().fillAmount));
            Assert.Equal("150", Text("GoldText"));
            Assert.Equal(100, Get<IExperience>("PersistantData").EXP);

            TestGame.Click("ResultCloseButton");
            // Closing the result screen removes it.
            Assert.False(Shown("ResultScreen"));
        }

        [Fact]
        public void CloseRemovesTheSceneWithoutResult()
        {
            Open("HairSalon");
            FirstState("HairSalon");
            // Close grants nothing and shows no result screen, even with the first state
            // completed.
            TestGame.Click("HairSalonCloseButton");
            Host.Wait(2);
            Assert.Null(TestGame.ContextOf("HairSalon"));
            Assert.False(Shown("ResultScreen"));
            Assert.Equal(0, Get<ICurrency>("PersistantData").Amount);
            Assert.Equal(0, Get<IExperience>("PersistantData").EXP);
        }

        [Fact]
        public void SwitchButtonsAreDisabledAtTheFirstAndLastState()
        {
            Open("HairSalon");
            Assert.False(Interactable("HairSalonPrevButton"));
            // Host.Click returns false on a button that is not interactable, so the disabled state
            // blocks the click and does not only show it.
            Assert.False(Host.Click(Host.Find("HairSalonPrevButton")));
            FirstState("HairSalon");
            TestGame.Click("HairSalonNextButton");
            Assert.True(Interactable("HairSalonPrevButton"));
            Touch("HairSalonObjective3", 1.1f);
            Assert.True(Interactable("HairSalonNextButton"));
            TestGame.Click("HairSalonNextButton");
            Touch("HairSalonObjective4", 1.1f);
            Assert.False(Interactable("HairSalonNextButton"));
            // On the last state Next refuses the click, and the current state's objective stays in
            // place.
            Assert.False(Host.Click(Host.Find("HairSalonNextButton")));
            Assert.True(Shown("HairSalonObjective4"));

            // Two Prev clicks go from the third state back to the first, which flips the two
            // buttons' interactable states.
            TestGame.Click("HairSalonPrevButton");
            TestGame.Click("HairSalonPrevButton");
            Assert.False(Interactable("HairSalonPrevButton"));
            Assert.True(Interactable("HairSalonNextButton"));
            Assert.True(Shown("HairSalonObjective1"));
        }

        [Fact]
        public void ObjectiveThatIsNotEnabledDoesNotActUntilTheOneBeforeIsDone()
        {
            Open("Makeup");
            Assert.False(Enabled("MakeupObjective2"));
            // A 1.5 second hold on the disabled objective counts for nothing: after objective 1
            // enables it, the state is still unfinished until objective 2 is held again.
            Touch("MakeupObjective2", 1.5f);
            Untouch("MakeupObjective2");
            Touch("MakeupObjective1", 1.1f);
            Assert.True(Enabled("MakeupObjective2"));
            Assert.False(Shown("MakeupState1Done"));
            Touch("MakeupObjective2", 1.1f);
            Assert.True(Shown("MakeupState1Done"));
        }

        [Fact]
        public void TimerPausesOnUntouchAndPrevKeepsACompletedStateAndNextLeadsBack()
        {
            Open("Pedicure");
            // The timer pauses on release and does not reset or run on. 0.6 seconds, a release, a
            // one second gap, then 0.5 seconds adds up to 1.1 and enables objective 2.
            Touch("PedicureObjective1", 0.6f);
            Untouch("PedicureObjective1");
            Host.Wait(1);
            Assert.False(Enabled("PedicureObjective2"));
            Touch("PedicureObjective1", 0.5f);
            Assert.True(Enabled("PedicureObjective2"));

            Touch("PedicureObjective2", 1.1f);
            TestGame.Click("PedicureNextButton");
            Touch("PedicureObjective3", 0.5f);
            // Prev from the second state keeps the first state shown as done with no prompt. Next
            // then brings back objective 3 without the first state being played again.
            TestGame.Click("PedicurePrevButton");
            Assert.True(Shown("PedicureState1Done"));
            Assert.False(Shown("PedicureObjective3"));
            Assert.False(Shown("PedicureNextStateButton"));
            TestGame.Click("PedicureNextButton");
            Assert.True(Shown("PedicureObjective3"));
        }

        [Fact]
        public void RewardsFollowTheShareOfCompletedStates()
        {
            Open("Pedicure");
            FirstState("Pedicure");
            TestGame.Click("PedicureEndButton");
            Host.Wait(2);
            // With only Pedicure's first state done, the reward is 50 XP and 75 gold, half of the
            // 100 and 150 that the fully completed Spa gives.
            Assert.Equal("Xp : 50", Text("ResultXPText"));
            Assert.Equal("Gold : 75", Text("ResultGoldText"));
            // Only the first star bar fills for this share of completed states.
            Assert.Equal(new[] { 1f, 0f, 0f }, new[] { "Star1Bar", "Star2Bar", "Star3Bar" }.Select(s => Host.Find(s).GetComponent<Image>().fillAmount));
            Assert.Equal(75, Get<ICurrency>("PersistantData").Amount);

            TestGame.Click("ResultCloseButton");
            TestGame.Click("DressupButton");
            TestGame.Click("Option1");
            Host.Step();
            // Ending Dressup with nothing done gives no gold and leaves the 75 earned earlier
            // untouched.
            TestGame.Click("DressupEndButton");
            Host.Wait(2);
            Assert.Equal("Gold : 0", Text("ResultGoldText"));
            Assert.Equal(75, Get<ICurrency>("PersistantData").Amount);
        }
    }
}
