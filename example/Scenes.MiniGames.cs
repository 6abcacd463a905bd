// The six mini-game scenes and the main menu's result screen.
using UnityEngine;
using UnityEngine.UI;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config;
using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Models;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;
using WelbeVel.Modules.Settings.Config;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        static partial void MiniGameShop(GameObject root, string game);

        // Per game (in MiniGames order): its states, each with the captions of its objectives.
        static readonly string[][][] Tasks =
        {
            new[] { new[] { "Wash the face", "Put on the mask" }, new[] { "Cucumber slices" }, new[] { "Warm towel" } },
            new[] { new[] { "File the nails", "Paint the nails" }, new[] { "Add glitter" } },
            new[] { new[] { "Soak the feet", "Paint the toenails" }, new[] { "Add stickers" } },
            new[] { new[] { "Wash the hair", "Dry the hair" }, new[] { "Cut the hair" }, new[] { "Style the hair" } },
            new[] { new[] { "Foundation", "Eye shadow" }, new[] { "Lipstick" } },
            new[] { new[] { "Choose a dress", "Choose shoes" }, new[] { "Choose a tiara" } },
        };

        static partial void RegisterMiniGames()
        {
            for (int i = 0; i < MiniGames.Length; i++)
            {
                int game = i;
                Host.RegisterScene(MiniGames[game], () => MiniGameScene(game));
            }
        }

        // Root, RemoveRootView, a BaseMiniGameView with its states (each showing its objectives and Done label while current), and the game's buttons:
        // ">" and "<" move between states, and a "Next" prompt shows while the current state is completed.
        static void MiniGameScene(int game)
        {
            string g = MiniGames[game];
            bool dressup = game == 5;
            Scene(g, r =>
            {
                if (game == 0) { Add<SpaRoot>(r); }
                else if (dressup) { Add<DressupRoot>(r); }
                else { Add<BaseMiniGamesRoot>(r); }
                Add<RemoveRootView>(r);

                Button next = Button(r, g + "NextButton", ">");
                Button prompt = Button(r, g + "NextStateButton", "Next");
                prompt.gameObject.SetActive(false);
                GameObject play = Go(r, g + "Game");
                string[][] states = Tasks[game];
                var models = new MiniGameModel[states.Length];
                int n = 0;
                for (int s = 0; s < states.Length; s++)
                {
                    GameObject state = Go(play, g + "State" + (s + 1));
                    GameObject shown = Go(state, g + "State" + (s + 1) + "Objectives");
                    Text done = Label(shown, g + "State" + (s + 1) + "Done", "Done");
                    done.gameObject.SetActive(false);
                    var stateModel = new StateModel();
                    Set(stateModel, "_stateCompleteObject", done.gameObject);
                    Add<StateView>(state, "_stateModel", stateModel);
                    Add<StateReaction>(state, "Action", play);
                    if (s < states.Length - 1) { Add<NotifyNextState>(state, "_NextStateButton", prompt.gameObject); }
                    models[s] = new MiniGameModel();
                    Set(models[s], "ObjectiveParent", shown);

                    GameObject first = null;
                    foreach (string task in states[s])
                    {
                        GameObject o = Objective(shown, g + "Objective" + (++n), task, dressup);
                        if (first == null) { first = o; }
                        else { Add<EnableObjective>(o, "_objectiveView", o, "Action", first); }
                    }
                }
                Add<BaseMiniGameView>(play, "_miniGameName", (MiniGameName)game, "List", models);

                Button prev = Button(r, g + "PrevButton", "<");
                Add<SwitchStateButtonView>(prev.gameObject, "_button", prev, "_buttonType", ButtonTypes.SwitchStatePrev, "_step", -1);
                Add<SwitchStateButtonView>(next.gameObject, "_button", next, "_buttonType", ButtonTypes.SwitchStateNext, "_step", 1);
                Add<SwitchStateButtonView>(prompt.gameObject, "_button", prompt, "_buttonType", ButtonTypes.SwitchStateNext, "_step", 1);
                Button reset = Button(r, g + "ResetButton", "Reset");
                Add<ResetMiniGameButtonView>(reset.gameObject, "_button", reset);
                Button end = Button(r, g + "EndButton", "End");
                Add<EndMiniGameButtonView>(end.gameObject, "_button", end);
                Button close = Button(r, g + "CloseButton", "X");
                Add<CloseContextButtonView>(close.gameObject, "_button", close);
                MiniGameShop(r, g);
            });
        }

        // An objective: a 2D trigger with a 1 s timer, or (Dressup) a button that completes at once.
        static GameObject Objective(GameObject state, string name, string caption, bool dressup)
        {
            if (dressup)
            {
                Button b = Button(state, name, caption);
                Add<BaseObjectiveView>(b.gameObject);
                Add<TriggerButtonView>(b.gameObject, "_button", b);
                Add<ButtonActionView>(b.gameObject);
                return b.gameObject;
            }
            GameObject o = Label(state, name, caption).gameObject;
            Add<BaseObjectiveView>(o);
            Add<Trigger2DView>(o);
            Add<TimerActionView>(o, "_duration", 1f);
            return o;
        }

        // The result screen: stars, XP and gold bars and texts, a close button, audio and a fading canvas.
        static partial void MainMenuResult(GameObject root)
        {
            GameObject result = Fading(root, "Result", 0.3f).gameObject;
            GameObject audio = Go(result, "ResultAudio");
            Add<AudioSource>(audio);
            Add<AudioHandler>(audio);

            GameObject screen = Go(result, "ResultScreen");
            screen.SetActive(false);
            GameObject stars = Go(screen, "Stars");
            Add<CollectionAnimations>(stars, "_animationObjects", new[] { FillBar(stars, "Star1Bar"), FillBar(stars, "Star2Bar"), FillBar(stars, "Star3Bar") });
            GameObject bars = Go(screen, "Rewards");
            Add<CollectionAnimations>(bars, "_animationObjects", new[] { FillBar(bars, "ResultXPBar"), FillBar(bars, "ResultGoldBar") });
            Text xp = Label(screen, "ResultXPText");
            Text gold = Label(screen, "ResultGoldText");
            Button close = Button(screen, "ResultCloseButton", "OK");

            Add<MiniGameResultView>(result, "_targetStarAnimations", stars, "_targerBarAnimations", bars,
                "_starAnimationTime", 0.3f, "_textAnimationTime", 1f, "_screen", screen, "_xpText", xp, "_goldText", gold,
                "_closeButton", close, "_audioHandlerTarget", audio, "_canvasHandlerTarget", result);
        }

        static GameObject FillBar(GameObject parent, string name)
        {
            Image bar = Bar(parent, name);
            bar.fillAmount = 0;
            Add<FilledImageAnimation>(bar.gameObject);
            return bar.gameObject;
        }
    }
}
