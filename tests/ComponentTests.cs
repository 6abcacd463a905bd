/*
 * xUnit tests that build small scenes with the Scene, Go and Add helpers, drive a simulated host
 * clock with Host.Step and Host.Wait, and check animation, effect, sound, UI, version, progress,
 * module-manager and database components through the state those components leave behind. Tests
 * that touch the host start with Host.Reset or TestGame.Boot, because Host, Application paths and
 * the PlayerPrefs file are static and shared from one test to the next. Time assertions use ranges
 * wherever a value is read part-way through an animation, since each step moves the clock by a
 * fixed 1/30 s. Objective and Wire build and connect the objectives that several tests trigger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.PrincessCastleStory.Scripts.Tabs;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common;
using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Data.Common;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;
using WelbeVel.Modules.Settings.Config;
using Xunit;
using Zenrodor;
using static Example.Build;
using Version = Test.Version;

namespace WelbeVel.Tests
{
    // A tab and a pool item as a scene would give them: shown and hidden by activating their object.
    public class PanelTab : Tab
    {
        public override void Show() { gameObject.SetActive(true); }
        public override void Hide() { gameObject.SetActive(false); }
    }

    public class PanelItem : BaseItem
    {
        public override void Display() { gameObject.SetActive(true); }
        public override void Hide() { gameObject.SetActive(false); }
        /// <summary>
        /// Hidden is read from activeSelf, so an item counts as hidden exactly when its own object
        /// is inactive, whatever its parents are.
        /// </summary>
        public override bool IsHidden() { return !gameObject.activeSelf; }
    }

    // A module that adds up the time its updates are given.
    public class TimedModule : MonoBehaviour, IModule
    {
        /// <summary>
        /// Totals of the deltas passed in, so after one step each total should equal exactly one
        /// Time.deltaTime.
        /// </summary>
        public float Updated, LateUpdated;
        public void Init() { }
        public void UpdateModule(float delta) { Updated += delta; }
        public void LateUpdateModule(float delta) { LateUpdated += delta; }
    }

    public class ComponentTests
    {
        // An objective as a mini-game holds it (trigger, action and view on one object), wired as BaseObjectiveMediator.OnRegister does.
        static GameObject Objective(GameObject parent, bool timer, float duration = 1f)
        {
            GameObject go = Go(parent, "Objective");
            // A timer objective pairs a trigger view with a timer action of the given duration,
            // and the tests expect it to complete after that much time inside the trigger. The
            // other kind pairs a key-driven debug trigger with a debug action; the animation test
            // starts it with a T key-up.
            if (timer) { Add<Trigger2DView>(go); Add<TimerActionView>(go, "_duration", duration); }
            else { Add<DebugTrigger>(go, "CanRespondOnKeyInput", true); Add<DebugAction>(go); }
            Add<BaseObjectiveView>(go);
            return go;
        }

        /// <summary>
        /// Each part is looked up by interface on the one object and handed to the view before Init
        /// is called. Every test here wires an objective this way before triggering it.
        /// </summary>
        static void Wire(GameObject objective)
        {
            var view = objective.GetComponent<BaseObjectiveView>();
            view.SetTrigger(objective.GetComponent<ITrigger>());
            view.SetAction(objective.GetComponent<IAction>());
            view.SetCompletable(objective.GetComponent<ICompletable>());
            view.Init();
        }

        static T Find<T>(string name) { return Host.Find(name).GetComponent<T>(); }

        /// <summary>
        /// The GUID in "N" format adds 32 hex digits with no dashes, so each call gives a new
        /// folder. The database test deletes its folder in its finally block.
        /// </summary>
        static string TempFolder() { return Path.Combine(Path.GetTempPath(), "welbevel-components-" + Guid.NewGuid().ToString("N")); }

        #region Animations

        [Fact]
        public void AnimationsRunOverTheirTimeLoopRestartAndStartWithTheirObjective()
        {
            Host.Reset();
            Scene("Animations", r =>
            {
                // A looping 1 s fill, used below to count completions and restarts across several
                // loops.
                Add<FilledImageAnimation>(Bar(r, "FillBar").gameObject, "_loop", true);
                // FromZeroToOne makes the title start fully transparent, which is checked before
                // anything runs.
                Add<AlphaTextAnimation>(Label(r, "Title", "Well done").gameObject, "FromZeroToOne", true);
                GameObject panel = Go(r, "Panel");
                // A 0.5 s fade over a CanvasGroup; the second half of the test checks both alpha
                // and the interactable and raycast flags.
                Add<CanvasHandler>(panel, "_canvas", Add<CanvasGroup>(panel), "_animationTime", 0.5f);
                GameObject star = Go(r, "Star");
                Add<ScaleAnimation>(star, "_targetScale", new Vector3(2f, 2f, 2f));
                // The star's scale animation is tied to the objective's start, so it stays idle
                // until the T key-up starts the key-driven objective.
                Add<ObjectiveStartedPlayAnimation>(Go(r, "StarReaction"), "_objectiveView", Objective(r, false), "_animationTarget", star);
                GameObject shaky = Go(r, "Shaky");
                Add<RectTransform>(shaky);
                // The wobble is expected to move the object at once and then settle to a position
                // that stops changing.
                Add<WobbleAnimation>(shaky);
            });
            var fill = Find<FilledImageAnimation>("FillBar");
            var canvas = Find<CanvasHandler>("Panel");
            CanvasGroup group = Find<CanvasGroup>("Panel");
            Transform star = Host.Find("Star").transform, wobble = Find<Transform>("Shaky");
            Assert.Equal(0f, Find<Text>("Title").color.a);
            Assert.NotEqual(Vector3.zero, wobble.localPosition);
            Wire(Host.Find("Objective"));
            int completed = 0, restarted = 0;
            fill.OnCompleted += () => completed++;
            fill.OnRestart += () => restarted++;

            // Everything is started in the same frame so one 0.5 s wait can be checked against all
            // of it: fill and alpha near half, the star about half way from scale 1 to 2, and the
            // fade-out nearly done.
            fill.StartAnimation(1f);
            Find<AlphaTextAnimation>("Title").StartAnimation(1f);
            canvas.Disable();
            Host.KeyUp(KeyCode.T);
            Host.Wait(0.5f);
            Assert.InRange(Find<Image>("FillBar").fillAmount, 0.45f, 0.55f);
            Assert.InRange(Find<Text>("Title").color.a, 0.45f, 0.55f);
            Assert.InRange(star.localScale.x, 1.4f, 1.55f);
            Assert.InRange(group.alpha, 0f, 0.05f);
            // A disabled canvas is expected to stop taking input as well as turn transparent.
            Assert.False(group.interactable || group.blocksRaycasts);

            canvas.Enable();
            // The total is now 1.1 s: the 1 s fill has completed once, restarted once, and is 0.1
            // s into its second loop, so its fill is below 0.2.
            Host.Wait(0.6f);
            Assert.Equal(1f, group.alpha);
            Assert.True(group.interactable && group.blocksRaycasts);
            Assert.Equal(new Vector3(2f, 2f, 2f), star.localScale);
            Assert.Equal((1, 1), (completed, restarted));
            Assert.InRange(Find<Image>("FillBar").fillAmount, 0f, 0.2f);
            // Another 2.2 s brings the total to 3.3 s, so the looping fill has passed its 1 s, 2 s
            // and 3 s marks and completed three times.
            Host.Wait(2.2f);
            Assert.Equal(3, completed);
            Vector3 settled = wobble.localPosition;
            Host.Wait(0.5f);
            // Unchanged over a further 0.5 s, so the wobble has settled.
            Assert.Equal(settled, wobble.localPosition);

            // A fade started halfway through another takes over from it.
            int faded = 0;
            // Subscribed only now, so the earlier fades are not counted.
            canvas.OnCompleted += () => faded++;
            canvas.Disable();
            Host.Wait(0.25f);
            canvas.Enable();
            Host.Wait(0.3f);
            // The interrupted fade-out never reports completion, and the fade-in that took over
            // has not finished yet.
            Assert.Equal(0, faded);
            Assert.InRange(group.alpha, 0.5f, 0.7f);
            Host.Wait(0.3f);
            // Only the fade-in completes, once, and it leaves the group fully opaque.
            Assert.Equal((1, 1f), (faded, group.alpha));
        }

        [Fact]
        public void CollectionAnimationsPlayOneByOneAndReportEachAndTheTotal()
        {
            Host.Reset();
            var bars = new Image[4];
            Scene("Result", r =>
            {
                GameObject stars = Go(r, "Stars");
                // Four bars grouped under one collection; the tester plays only the first three,
                // so bar 3 stays untouched.
                for (int i = 0; i < 4; i++) { Add<FilledImageAnimation>((bars[i] = Bar(stars, "Star" + i + "Bar")).gameObject); }
                Add<CollectionAnimations>(stars, "_animationObjects", bars.Select(b => b.gameObject).ToArray());
                Add<TestCollectionAnimation>(Go(r, "Tester"), "Target", stars);
            });
            // The tester reports through Debug.Log, which the stub writes to Console.Out, so the
            // console is redirected to capture those lines. It is put back in finally so a failed
            // assertion does not leave later tests writing into this StringWriter.
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Host.Step();
                Host.Wait(1f);
                // At 1 s the first bar is near half and at 3 s the second is, so the tester gives
                // each bar about 2 s and starts the next only when the previous one is full.
                Assert.InRange(bars[0].fillAmount, 0.45f, 0.6f);
                Host.Wait(2f);
                Assert.InRange(bars[1].fillAmount, 0.45f, 0.6f);
                Assert.Equal(1f, bars[0].fillAmount);
                Host.Wait(3.2f);
            }
            finally { Console.SetOut(console); }
            // Only the three event lines are kept; Trim strips the carriage return and spaces, and
            // any other log output is dropped.
            string[] reports = log.ToString().Split('\n').Select(l => l.Trim()).Where(l => l == "onStarted" || l == "onCompleted" || l == "onTotalCompleted").ToArray();
            // One start/complete pair per bar and a single total at the end.
            Assert.Equal(new[] { "onStarted", "onCompleted", "onStarted", "onCompleted", "onStarted", "onCompleted", "onTotalCompleted" }, reports);
            Assert.True(bars.Take(3).All(b => b.fillAmount == 1f));
            Assert.Equal(0f, bars[3].GetComponent<FilledImageAnimation>().Progress);

            var collection = Find<CollectionAnimations>("Stars");
            collection.ResetAnimations();
            Assert.True(bars.All(b => b.fillAmount == 0f));
            int totals = 0;
            collection.OnTotalAnimationCompleted += () => totals++;
            // With zero bars to play, the total completes at once.
            collection.Init(0, 1f);
            Assert.Equal(1, totals);

            // Reset, then init, as the result screen does: one bar at a time, and the total once at the end.
            collection.ResetAnimations();
            // Two bars of 1 s each: at 1.5 s the first is full, the second is half filled and the
            // third is empty. The total fires only after the second bar ends at about 2 s.
            collection.Init(2, 1f);
            Host.Wait(1.5f);
            Assert.Equal(1f, bars[0].fillAmount);
            Assert.InRange(bars[1].fillAmount, 0.4f, 0.6f);
            Assert.Equal(0f, bars[2].fillAmount);
            Assert.Equal(1, totals);
            Host.Wait(1f);
            Assert.Equal(2, totals);
        }

        [Fact]
        public void ResultScreenAnimatesEachEarnedStarOnceThenTheTextsAndBarsOneByOne()
        {
            Host.Reset();
            var stars = new GameObject[3];
            var texts = new GameObject[2];
            var bars = new GameObject[2];
            BaseMiniGameResultView view = null;
            Scene("Result", r =>
            {
                for (int i = 0; i < 3; i++) { Add<FilledImageAnimation>(stars[i] = Bar(r, "Star" + i + "Bar").gameObject); }
                for (int i = 0; i < 2; i++)
                {
                    Add<FilledImageAnimation>(texts[i] = Bar(r, "Text" + i + "Bar").gameObject);
                    Add<FilledImageAnimation>(bars[i] = Bar(r, "Reward" + i + "Bar").gameObject);
                }
                // A star and a text each take 1 s. Each text bar and its reward bar share an index
                // and are expected to start together.
                view = Add<BaseMiniGameResultView>(r, "_starAnimationTime", 1f, "_textAnimationTime", 1f, "_screen", Go(r, "Screen"),
                    "_closeButton", Button(r, "Close", "OK"), "_starList", stars, "_textList", texts, "_barList", bars,
                    "_starEffect", Add<ParticleSystem>(Go(r, "StarFx")), "_barEffect", Add<ParticleSystem>(Go(r, "BarFx")));
            });
            var started = new List<string>();
            // The handlers record names in start order, which is the sequence the assertions
            // check.
            foreach (GameObject go in stars.Concat(texts).Concat(bars)) { go.GetComponent<BaseAnimation>().OnStarted += () => started.Add(go.name); }
            TestGame.Invoke(view, "Init");
            // With this result only the first two stars start and the third star's bar stays
            // empty. After the stars, the text and reward bars start in pairs, the second pair
            // only after 2.5 s.
            TestGame.Invoke(view, "onResult", new Result(MiniGameName.Spa, 3, 2));

            Host.Wait(2.5f);
            Assert.Equal(new[] { "Star0Bar", "Star1Bar", "Text0Bar", "Reward0Bar" }, started);
            Host.Wait(2f);
            Assert.Equal(new[] { "Star0Bar", "Star1Bar", "Text0Bar", "Reward0Bar", "Text1Bar", "Reward1Bar" }, started);
            Assert.Equal(0f, stars[2].GetComponent<Image>().fillAmount);
        }

        #endregion

        #region Effects

        /// <summary>
        /// The particle system can only be handed over through the private field.
        /// </summary>
        static ParticleData Particle(ParticleSystem system)
        {
            var data = new ParticleData();
            Set(data, "_particleSystem", system);
            return data;
        }

        /// <summary>
        /// Builds an enabled Randomize over the given range, with the keep-in-range flag and the
        /// random factor set through their private fields.
        /// </summary>
        static Randomize Randomized(float min, float max, bool keepInRange = false, float factor = 0f)
        {
            var random = new Randomize();
            foreach (var f in new (string, object)[] { ("_isEnabled", true), ("_keepInRange", keepInRange), ("_randomMin", min), ("_randomMax", max), ("_randomFactor", factor) })
            {
                Set(random, f.Item1, f.Item2);
            }
            return random;
        }

        [Fact]
        public void ParticlesTakeFixedOrRandomOverridesAndShowAndHide()
        {
            Host.Reset();
            Scene("Effects", r =>
            {
                GameObject fx = Go(r, "FixedFx");
                // Default Randomize objects leave the fixed overrides in force, so this system
                // gets exactly a 3 s duration and a 0.5 s delay.
                Add<ParticleCollection>(fx, "_overrideDuration", 3f, "_overrideStartDelay", 0.5f, "_particles", new[] { Particle(Add<ParticleSystem>(Go(fx, "Fixed"))) },
                    "_randomStartDelay", new Randomize(), "_randomDuration", new Randomize());
                fx = Go(r, "RandomFx");
                // Here the random duration replaces the fixed 3 s override. With a range of 4 to 6
                // and a factor of 0.5, the test accepts 3.5 to 6.5, and the start delay falls in 1
                // to 2.
                Add<ParticleCollection>(fx, "_overrideDuration", 3f, "_particles", new[] { Particle(Add<ParticleSystem>(Go(fx, "Random"))) },
                    "_randomStartDelay", Randomized(1f, 2f), "_randomDuration", Randomized(4f, 6f, true, 0.5f));
                Add<ChangeParticleState>(Go(r, "GlowState"), "_particles", new[] { Add<ParticleSystem>(Go(r, "Glow")) });
                // This state is set to destroy its object once disabled; the glow state is not.
                Add<ChangeParticleState>(Go(r, "BurstState"), "_destroyAfterDisabling", true, "_particles", new[] { Add<ParticleSystem>(Go(r, "Burst")) });
            });
            ParticleSystem fixedOne = Find<ParticleSystem>("Fixed"), randomOne = Find<ParticleSystem>("Random");
            ParticleSystem glow = Find<ParticleSystem>("Glow"), burst = Find<ParticleSystem>("Burst");
            // The overrides are already applied right after the scene is built, before any step.
            Assert.Equal((3f, 0.5f), (fixedOne.duration, fixedOne.startDelay));
            Assert.InRange(randomOne.duration, 3.5f, 6.5f);
            Assert.InRange(randomOne.startDelay, 1f, 2f);
            Host.Step();
            Assert.True(fixedOne.isPlaying && randomOne.isPlaying);

            var glowState = Find<ChangeParticleState>("GlowState");
            var burstState = Find<ChangeParticleState>("BurstState");
            glowState.Show();
            burstState.Show();
            Host.Step();
            Assert.True(glow.isPlaying && glowState.IsEnabled && burst.isPlaying);
            glowState.Hide();
            burstState.Hide();
            Host.Step();
            Assert.False(glow.isPlaying || glowState.IsEnabled);
            // The burst system compares equal to null after its object is destroyed, while the
            // glow system survives its Hide.
            Assert.True(glow != null && burst == null);
        }

        [Fact]
        public void EffectHandlerStopsEmissionWhenAGameIsChosenAndStartsItOnToggle()
        {
            TestGame.Boot();
            TestGame.ToMainMenu();
            var particles = Find<ParticleSystem>("Particles");
            Assert.True(particles.enableEmission);
            TestGame.Click("SpaButton");
            // Choosing a game (the Spa button, then an option) is what stops the emission.
            TestGame.Click("Option1");
            Assert.False(particles.enableEmission);
            // The signal is taken from the Main context's injection binder and dispatched with
            // true to turn the effect back on.
            TestGame.ContextOf("Main").injectionBinder.GetInstance<ToggleEffectSignal>().Dispatch(true);
            Assert.True(particles.enableEmission);
        }

        [Fact]
        public void ObjectiveEffectsFadeWithProgressAndPlayAtTheTouchAfterTheirDelay()
        {
            Host.Reset();
            Scene("Nails", r =>
            {
                GameObject objective = Objective(r, true);
                Add<NotifyUserObjectiveFinished>(objective);
                GameObject fx = Go(r, "Sparkle");
                // The sparkle listens to the objective and plays at the touch point, scaled to 2,
                // 0.5 s after it is notified.
                Add<PlayEffectWhenNotifyed>(fx, "_notifyTarget", objective, "_particleSystem", Add<ParticleSystem>(Go(fx, "SparkleParticles")),
                    "_playEffectAtTouch", true, "_delay", 0.5f, "_scale", new Vector3(2f, 2f, 2f));
                GameObject nail = Go(r, "Nail");
                // The nail fades as the 1 s timer objective advances and emits dust from its child
                // system while the objective is touched.
                Add<FileObjective>(nail, "Action", objective, "_image", Add<Image>(nail), "particle", Add<ParticleSystem>(Go(nail, "Dust")));
            });
            GameObject objectiveGo = Host.Find("Objective");
            ParticleSystem sparkle = Find<ParticleSystem>("SparkleParticles"), dust = Find<ParticleSystem>("Dust");
            Image nailImage = Find<Image>("Nail");
            Wire(objectiveGo);
            Assert.False(dust.enableEmission);
            // The z of 9 lets the test show that only x and y of the touch carry over to the
            // effect.
            Input.mousePosition = new Vector3(3f, 4f, 9f);

            Host.TriggerEnter(objectiveGo);
            // Half of the 1 s timer is done, so the nail's alpha is near 0.5 and dust emits while
            // touched.
            Host.Wait(0.5f);
            Assert.InRange(nailImage.color.a, 0.45f, 0.55f);
            Assert.True(dust.enableEmission);
            Host.TriggerExit(objectiveGo);
            // Leaving the trigger stops the dust but keeps progress: the next touch needs only the
            // remaining 0.5 s.
            Assert.False(dust.enableEmission);

            Host.TriggerEnter(objectiveGo);
            // 0.6 s is more than the 0.5 s left, so the objective completes about 0.1 s into this
            // wait. The nail is then transparent and disabled, and the dust is off.
            Host.Wait(0.6f);
            Assert.Equal(0f, nailImage.color.a);
            Assert.False(nailImage.enabled || dust.enableEmission);
            // The touch point (3, 4, 9) is placed at (3, 4, 0).
            Assert.Equal(new Vector3(3f, 4f, 0f), sparkle.transform.localPosition);
            Assert.Equal(new Vector3(2f, 2f, 2f), sparkle.transform.localScale);
            // Only about 0.1 s of the 0.5 s delay has passed since completion, so the sparkle has
            // not started yet.
            Assert.False(sparkle.isPlaying);
            Host.Wait(0.5f);
            Assert.True(sparkle.isPlaying);

            // Completed again after a reset, the objective plays the effect again.
            sparkle.Stop(true);
            objectiveGo.GetComponent<BaseObjectiveView>().Reset(true);
            Host.TriggerEnter(objectiveGo);
            // 1.6 s covers the full 1 s timer plus the 0.5 s delay, with a small margin.
            Host.Wait(1.6f);
            Assert.True(sparkle.isPlaying);
        }

        #endregion

        #region Sound

        [Fact]
        public void SoundsPlayWhenNotifiedChainToTheNextAndRemoveTheirObject()
        {
            Host.Reset();
            // Two 0.5 s clips for the random voice; the cheer gets a 1 s clip and is removed 1 s
            // after it ends.
            var clips = new[] { new AudioClip { length = 0.5f }, new AudioClip { length = 0.5f } };
            Scene("Sounds", r =>
            {
                GameObject objective = Objective(r, true, 0.5f);
                Add<NotifyUserObjectiveFinished>(objective);
                GameObject cheer = Go(r, "Cheer");
                Add<AudioSource>(cheer).clip = new AudioClip { length = 1f };
                Add<AudioHandler>(cheer);
                Add<DestroyAudioHandlerAfterPlaying>(cheer, "_delayDestroy", 1f);
                GameObject voice = Go(r, "Voice");
                Add<AudioSource>(voice);
                Add<AudioHandler>(voice);
                Add<PlayRandomSound>(voice, "_audioClips", clips);
                Add<PlayAnotherAudioAfterPlaying>(voice, "_anotherAudioHandlerTarget", cheer);
                Add<PlaySoundWhenNotifyed>(Go(r, "Bell"), "_notifyTarget", objective, "_audioHandlerTarget", voice);
            });
            GameObject objectiveGo = Host.Find("Objective"), cheerGo = Host.Find("Cheer");
            AudioHandler voice = Find<AudioHandler>("Voice"), cheer = Find<AudioHandler>("Cheer");
            var events = new List<string>();
            voice.OnPlayStart += () => events.Add("voice start");
            voice.OnPlayEnd += () => events.Add("voice end");
            cheer.OnPlayStart += () => events.Add("cheer start");
            cheer.OnPlayEnd += () => events.Add("cheer end");
            Wire(objectiveGo);
            Host.Step();
            // The voice picks one of its clips once the scene has taken a step.
            Assert.Contains(Find<AudioSource>("Voice").clip, clips);

            Host.TriggerEnter(objectiveGo);
            // The 0.5 s objective completes and the voice starts at about 0.5 s.
            Host.Wait(0.6f);
            Assert.True(voice.IsPlaying());
            Host.Wait(0.5f);
            // At 1.1 s the 0.5 s voice clip has ended and the chained cheer is playing.
            Assert.True(cheer.IsPlaying() && !voice.IsPlaying());
            Host.Wait(1f);
            // The cheer's start is reported before the voice's end, so the chain starts the next
            // sound before the first sound's end event fires.
            Assert.Equal(new[] { "voice start", "cheer start", "voice end", "cheer end" }, events);
            Assert.True(cheerGo != null);
            Host.Wait(1f);
            // The cheer ends at about 2 s and its object is destroyed 1 s later, so it exists at
            // 2.1 s and is gone at 3.1 s.
            Assert.True(cheerGo == null);
        }

        #endregion

        #region UI helpers

        static bool On(Component c) { return c.gameObject.activeSelf; }

        [Fact]
        public void UiHelpersSwitchTabsAndItemsScrollReorderAndSetInteractivity()
        {
            Host.Reset();
            var tabs = new PanelTab[2];
            var items = new PanelItem[2];
            Scene("Ui", r =>
            {
                GameObject tabRoot = Go(r, "Tabs"), itemRoot = Go(r, "Items"), row = Go(r, "Row");
                for (int i = 0; i < 2; i++)
                {
                    (tabs[i] = Add<PanelTab>(Go(tabRoot, "Tab" + i))).gameObject.SetActive(false);
                    (items[i] = Add<PanelItem>(Go(itemRoot, "Item" + i))).gameObject.SetActive(false);
                }
                Add<TabManager>(tabRoot, "startTab", tabs[0]);
                Add<ItemPool>(itemRoot, "startItem", items[0]);
                GameObject list = Go(r, "List");
                Add<ScrollRect>(list);
                Add<ApplyScrollForce>(list, "force", 100f);
                Add<ReorderHierachy>(Go(row, "Cell0"));
                // Cell0 is created first, so it begins at sibling index 0 among four cells.
                for (int i = 1; i < 4; i++) { Go(row, "Cell" + i); }
                Add<Interactive>(Button(r, "OkButton", "Ok").gameObject);
                Add<InteractiveButtonControl>(Button(r, "BuyButton", "Buy").gameObject);
                GameObject nail = Go(r, "NailImage");
                Add<SetNailCareSprite>(nail, "image", Add<Image>(nail));
            });
            Host.Step();
            Assert.True(On(tabs[0]));
            Find<TabManager>("Tabs").ChangeTab(tabs[1]);
            Assert.Equal((false, true), (On(tabs[0]), On(tabs[1])));

            var pool = Find<ItemPool>("Items");
            Assert.True(On(items[0]));
            pool.ShowItem(items[1]);
            Assert.Equal((false, true), (On(items[0]), On(items[1])));
            // Showing the item that is already current hides it, and showing it again brings it
            // back.
            pool.ShowItem(items[1]);
            Assert.False(On(items[1]));
            pool.ShowItem(items[1]);
            Assert.True(On(items[1]));
            pool.HideCurrent();
            Assert.False(On(items[1]));

            ScrollRect scrollRect = Find<ScrollRect>("List");
            var scroll = Find<ApplyScrollForce>("List");
            scrollRect.horizontalNormalizedPosition = 1f;
            scroll.ScrollLeft();
            // A scroll nudges the normalized position by 0.01 and sets the velocity to the force
            // along its axis: from 1, scrolling left gives 0.99 and an x velocity of 100.
            Assert.Equal((0.99f, 100f), (scrollRect.horizontalNormalizedPosition, scrollRect.velocity.x));
            scroll.ScrollRight();
            scroll.ScrollUp();
            // Scrolling up moves the vertical position from 0 to 0.01 and leaves a velocity of (0,
            // -100), so the earlier x velocity is replaced.
            Assert.Equal((0.01f, 0f, -100f), (scrollRect.verticalNormalizedPosition, scrollRect.velocity.x, scrollRect.velocity.y));

            var reorder = Find<ReorderHierachy>("Cell0");
            var order = new List<int>();
            foreach (Action move in new Action[] { () => reorder.MoveUp(2), () => reorder.MoveDown(1), reorder.SetAsLastSibling, reorder.SetAsFirstSibling })
            {
                move();
                order.Add(reorder.transform.GetSiblingIndex());
            }
            // MoveUp(2) raises the index from 0 to 2 and MoveDown(1) lowers it to 1; then last and
            // first give 3 and 0. In this class, "up" means a higher sibling index.
            Assert.Equal(new[] { 2, 1, 3, 0 }, order);

            Button ok = Find<Button>("OkButton"), buy = Find<Button>("BuyButton");
            ok.GetComponent<Interactive>().SetInteractive(false);
            // While set non-interactive, the button's own interactable flag is off too, and a
            // click on it is not taken.
            Assert.False(ok.GetComponent<Interactive>().IsInteractive || ok.interactable || Host.Click(ok.gameObject));
            ok.GetComponent<Interactive>().SetInteractive(true);
            Assert.True(Host.Click(ok.gameObject));
            var buyControl = buy.GetComponent<InteractiveButtonControl>();
            // The control is instantiated before its interactivity is set.
            buyControl.Instantiate();
            buyControl.SetInteractive(false);
            Assert.False(buyControl.IsInteractive || buy.interactable);
            // On an object without a Button, enabling interactivity throws instead of doing
            // nothing.
            Assert.Throws<NullReferenceException>(() => Add<Interactive>(Host.Find("Row")).SetInteractive(true));

            var sprite = new Sprite("Polish");
            Find<SetNailCareSprite>("NailImage").SetSprite(sprite);
            Assert.Same(sprite, Find<Image>("NailImage").sprite);
        }

        [Fact]
        public void UiHelpersStepSpriteSheetsPlayAnimationsAndRemoveOrRenameObjects()
        {
            Host.Reset();
            Scene("Ui", r =>
            {
                GameObject sheet = Go(r, "Sheet");
                Add<Renderer>(sheet);
                // Four tiles across at 10 frames per second, so each tile is 0.25 of the texture
                // width.
                Add<SpriteAnimation>(sheet, "uvAnimationTileX", 4, "framesPerSecond", 10f);
                GameObject bounce = Go(r, "Bounce");
                Add<Animation>(bounce);
                Add<PlayAnimation>(bounce);
                GameObject intro = Go(r, "Intro");
                Add<Animation>(intro);
                Add<PlayUnityAnimation>(Go(r, "IntroPlayer"), "_animationTarget", intro, "_playOnStart", true);
                GameObject toy = Go(r, "Toy");
                Add<Animation>(toy);
                Add<PlayUnityAnimationOnTouch>(toy, "_resetRotation", true);
                Add<RemoveAfterSeconds>(Go(r, "Spark"), "seconds", 0.5f);
                Add<EmptyMonoBehaviour>(Go(r, "Runner"));
            });
            Material material = Find<Renderer>("Sheet").material;
            GameObject toy = Host.Find("Toy"), spark = Host.Find("Spark"), runner = Host.Find("Runner");
            Assert.False(Find<Animation>("Intro").playAutomatically);
            for (int i = 0; i < 7; i++) { Host.Step(); }
            // Seven steps are about 0.23 s, which is frame 2 at 10 fps, so the x offset is 2 ×
            // 0.25 = 0.5.
            Assert.Equal((0.5f, 0f, 0.25f, 1f), (material.mainTextureOffset.x, material.mainTextureOffset.y, material.mainTextureScale.x, material.mainTextureScale.y));
            Assert.True(spark != null);
            for (int i = 0; i < 10; i++) { Host.Step(); }
            // Seventeen steps are about 0.57 s, which is frame 5, and frame 5 of four tiles wraps
            // to tile 1, an offset of 0.25. By then the 0.5 s removal has also run.
            Assert.Equal(0.25f, material.mainTextureOffset.x);
            Assert.True(spark == null);
            Assert.True(Find<Animation>("Intro").isPlaying);
            // The test expects this component to rename its object after it starts.
            Assert.Equal("PleaseRemoveMeLater!", runner.name);

            Assert.False(Find<Animation>("Bounce").isPlaying);
            Find<PlayAnimation>("Bounce").OnClick();
            Assert.True(Find<Animation>("Bounce").isPlaying);
            toy.transform.localRotation = new Quaternion { z = 0.7f, w = 0.7f };
            Assert.True(Host.Click(toy));
            Assert.False(toy.GetComponent<Animation>().isPlaying);
            // A touch on the toy is expected to leave its animation stopped and its rotation reset
            // to identity.
            Assert.Equal(Quaternion.identity, toy.transform.localRotation);
        }

        #endregion

        #region Version tool

        static TestVersion StartVersionTool()
        {
            TestVersion tool = null;
            // The step runs the tool's start, which loads the stored version.
            Scene("VersionTool", r => tool = Add<TestVersion>(r));
            Host.Step();
            return tool;
        }

        static string Shown(TestVersion tool)
        {
            // The version is held only in a private field, so it is read by reflection and
            // formatted with ToString.
            return typeof(TestVersion).GetField("_version", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool).ToString();
        }

        [Fact]
        public void VersionToolIncrementsOnItsButtonsAndKeepsTheVersionAcrossStarts()
        {
            TestGame.Boot();
            Host.Reset();
            TestVersion tool = StartVersionTool();
            Assert.Equal("0.0.0.0", Shown(tool));
            Assert.True(Host.ClickGUI("Add Major"));
            Host.ClickGUI("Add Build");
            Host.ClickGUI("Add Build");
            Assert.Equal("1.0.0.2", Shown(tool));

            Host.Reset();
            tool = StartVersionTool();
            // The version survives a host reset, so it must come from stored preferences rather
            // than from the scene.
            Assert.Equal("1.0.0.2", Shown(tool));
            Assert.True(Host.ClickGUI("Switch Automatic"));
            Host.ClickGUI("Add Release");
            Assert.Equal("1.0.1.0", Shown(tool));

            Host.Reset();
            Assert.Equal("1.0.1.0", Shown(StartVersionTool()));
        }

        [Fact]
        public void VersionComparesPartByPartAndIncrementsFillMissingParts()
        {
            Version two = new Version(1, 2), three = new Version(1, 2, 0), four = new Version(1, 2, 0, 0);
            Assert.Equal(new[] { "1.2", "1.2.0", "1.2.0.0" }, new[] { two.ToString(), three.ToString(), four.ToString() });
            // A version with fewer parts compares lower than the same numbers with more parts: 1.2
            // < 1.2.0 < 1.2.0.0.
            Assert.True(two < three && three < four && four <= new Version(1, 2, 0, 0) && four >= three);
            Assert.True(new Version(2, 0) > new Version(1, 9, 9, 9));
            Assert.True(four == new Version(1, 2, 0, 0) && four != three && four != null);
            // Every version compares greater than null; a value that is not a version, such as the
            // string "1.2", throws instead.
            Assert.Equal(1, four.CompareTo(null));
            Assert.Throws<ArgumentException>(() => four.CompareTo("1.2"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Version(1, -1));
            Assert.True(two.Equals(two.Clone()) && two.CompareTo(two.Clone()) == 0 && two.Clone().ToString() == "1.2");

            var seen = new List<string>();
            foreach (Action step in new Action[] { two.IncrementBuild, two.IncrementRelease, two.AutomaticIncrementMinor, two.AutomaticIncrementMajor, three.AutomaticIncrementRelease })
            {
                step();
                seen.Add(two.ToString() + " " + three);
            }
            Assert.Equal(new[] { "1.2.0.1 1.2.0", "1.2.1.1 1.2.0", "1.3.0.0 1.2.0", "2.0.0.0 1.2.0", "2.0.0.0 1.2.1.0" }, seen);
        }

        #endregion

        #region Progress

        [Fact]
        public void ProgressClampsValueAndPercentage()
        {
            var half = new Progress(0f, 4f, 2f);
            // Over the range 0 to 4, a value of 2 gives (2 − 0) / (4 − 0) = 0.5, or 50 percent.
            // Values past either end clamp to 1 and 0.
            Assert.Equal((0.5f, 50f), (half.ProgressValue, half.Percentage));
            Assert.Equal((1f, 100f), (new Progress(0f, 4f, 6f).ProgressValue, new Progress(0f, 4f, 6f).Percentage));
            Assert.Equal((0f, 0f), (new Progress(0f, 4f, -1f).ProgressValue, new Progress(0f, 4f, -1f).Percentage));
            Assert.True(half == new Progress(0f, 4f, 2f) && half != new Progress(0f, 4f, 3f));
        }

        #endregion

        #region Module manager

        [Fact]
        public void ModuleManagerCollectsActiveModulesOnAwakeInitialisesThemOnStartAndUpdatesThemEachFrame()
        {
            Host.Reset();
            ModuleBehaviour audio = null, menu = null, off = null;
            TimedModule timed = null;
            Scene("Modules", r =>
            {
                Add<ModuleManager>(r);
                timed = Add<TimedModule>(Go(r, "Timed"));
                audio = Add<ModuleBehaviour>(Go(r, "Audio"));
                menu = Add<ModuleBehaviour>(Go(Go(r, "Ui"), "Menu"));
                off = Add<ModuleBehaviour>(Go(r, "Off"));
                off.gameObject.SetActive(false);
            });
            // Nothing is instantiated while the scene is only being built.
            Assert.False(audio._instantiated || menu._instantiated);
            Host.Step();
            Assert.True(audio._instantiated && menu._instantiated);
            // A module nested under another object is still found, but one on an inactive object
            // is not.
            Assert.False(off._instantiated);
            // One step gives exactly one update and one late update, each with the stub's fixed
            // 1/30 s delta.
            Assert.Equal((Time.deltaTime, Time.deltaTime), (timed.Updated, timed.LateUpdated));

            var modules = new ModuleCollection();
            modules.AddModule(audio);
            // Assert.Throws checks the exact type, so a duplicate add must throw a plain
            // Exception, not a subtype.
            Assert.Throws<Exception>(() => modules.AddModule(audio));
        }

        #endregion

        #region Database file tools

        [Fact]
        public void DatabaseContainerWritesAndReadsDatabaseXmlUnderDataPathAndReadsAnotherFile()
        {
            string data = TempFolder(), oldData = Application.dataPath, oldStreaming = Application.streamingAssetsPath;
            string folder = Path.Combine(data, "StreamingAssets");
            Directory.CreateDirectory(folder);
            Application.dataPath = data;
            // With streamingAssetsPath set to null, the stub's getter falls back to dataPath +
            // "/StreamingAssets", which is the folder made above.
            Application.streamingAssetsPath = null;
            try
            {
                Host.Reset();
                var container = ScriptableObject.CreateInstance<DatabaseContainer>();
                GameObject prefab = Host.Prefab("DatabaseRunner");
                prefab.AddComponent<EmptyMonoBehaviour>();
                Set(container, "_prefab", prefab);
                Set(container, "_database", new Database { MiniGames = new MiniGame[0], ColorCodes = new[] { new ColorCode { ColorID = "Face1", HexValue = "ff0000" } } });

                container.TestWrite();
                string file = Path.Combine(folder, "Database.xml");
                Assert.Contains("<HexValue>ff0000</HexValue>", File.ReadAllText(file));
                Set(container, "_database", null);
                // The in-memory database is cleared first, so the cached result can only come from
                // reading the file.
                container.TestRead();
                Assert.True(container.IsDatabaseCached());
                Assert.Equal("Face1", container.GetCachedDatabase().ColorCodes[0].ColorID);

                File.WriteAllText(Path.Combine(folder, "Other.xml"), File.ReadAllText(file).Replace("ff0000", "00ff00"));
                Assert.Equal("00ff00", container.Read(DataType.Xml, "Other", ".xml").ColorCodes[0].HexValue);
                // An empty file name throws ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => container.Read(DataType.Xml, "", ".xml"));

                // Only the path lookup that Instantiation starts reads Database.xml again and reports it;
                // what Read read stays cached until then.
                var received = new List<Database>();
                container.OnRecievedDatabase += received.Add;
                Host.Step();
                Assert.Empty(received);
                Assert.Equal("00ff00", container.GetCachedDatabase().ColorCodes[0].HexValue);
                container.Instantiation();
                Host.Step();
                Assert.Equal("ff0000", Assert.Single(received).ColorCodes[0].HexValue);
            }
            finally
            {
                // The static paths are restored and the host reset before the folder is deleted,
                // so later tests do not run against a removed folder.
                Application.dataPath = oldData;
                Application.streamingAssetsPath = oldStreaming;
                Host.Reset();
                Directory.Delete(data, true);
            }
        }

        #endregion
    }
}
