/*
 * Runs one mini-game on its GameObject by linking its view, the ICompletable beside it and the
 * IState components among its children to the context's signals. Start registers each child state
 * with the view under its index and forwards state completions to the view. Switching, resetting
 * and ending arrive as signals. Ending requests an automatic ad, submits a Result built from the
 * view's completed-state count and dispatches RemoveRootSignal. OnRemove unsubscribes everything,
 * including the per-state handlers added in Start.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Ads.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
    public class BaseMiniGameMediator : Mediator
    {
        [Inject] public SwitchStateSignal SwitchStateSignal { get; set; }
        [Inject] public ResetStateSignal ResetStateSignal { get; set; }
        [Inject] public DisableButtonSignal DisableButtonSignal { get; set; }
        [Inject] public SubmitResultSignal SubmitResultSignal { get; set; }
        [Inject] public ResetMiniGameSignal ResetMiniGameSignal { get; set; }
        [Inject] public EndMiniGameSignal EndMiniGameSignal { get; set; }
        [Inject] public RemoveRootSignal RemoveRootSignal { get; set; }
        [Inject] public ShowAdsSignal ShowAdsSignal { get; set; }

        [Inject] public ToggleEffectSignal _toggleEffectSignal { get; set; }

        BaseMiniGameView _view;
        ICompletable _completable;

        /// <summary>
        /// Filled in Start; CheckFullComplete and RemoveListeners both read it, so they rely on
        /// Start having run.
        /// </summary>
        IState[] _states;

        public BaseMiniGameMediator() { }

        public override void PreRegister()
        {
            SetView(GetComponent<BaseMiniGameView>());
            // GetComponent returns null when no ICompletable is on this GameObject, and OnRegister
            // then throws when it subscribes.
            SetCompletable(GetComponent<ICompletable>());
        }

        public override void OnRegister()
        {
            _completable.OnCompleted += onCompleted;
            SwitchStateSignal.AddListener(onSwitchState);
            ResetMiniGameSignal.AddListener(onResetMiniGame);
            EndMiniGameSignal.AddListener(onEndMiniGame);
            _view.OnDisableButton += onDisableButton;
        }

        public override void OnRemove()
        {
            _completable.OnCompleted -= onCompleted;
            SwitchStateSignal.RemoveListener(onSwitchState);
            ResetMiniGameSignal.RemoveListener(onResetMiniGame);
            EndMiniGameSignal.RemoveListener(onEndMiniGame);
            _view.OnDisableButton -= onDisableButton;
            _view.CleanUp();

            RemoveListeners();
        }

        protected virtual void Start()
        {
            _view.Init();
            // GetComponentsInChildren also searches this GameObject itself, and the array order
            // fixes each state's ID: the first one found gets 0.
            _states = GetComponentsInChildren<IState>();
            for (int i = 0; i < _states.Length; i++)
            {
                onSubscribeState(_states[i], i);
                _states[i].OnCompleted += onStateCompleted;
            }
        }

        protected virtual void onClick(int i)
        {
            Debug.Log("Check");
            _toggleEffectSignal.Dispatch(false);
        }

        void SetView(BaseMiniGameView view)
        {
            _view = view;
        }

        void SetCompletable(ICompletable completable)
        {
            _completable = completable;
        }

        void RemoveListeners()
        {
            for (int i = 0; i < _states.Length; i++)
            {
                _states[i].OnCompleted -= onStateCompleted;
            }
        }

        void onStateCompleted(IState state)
        {
            _view.onCompleted(state);
        }

        void onSubscribeState(IState state, int id)
        {
            StateData data = new StateData(state, id, false);
            _view.AddState(data);
        }

        void onSwitchState(int step)
        {
            // The view switches first and ResetStateSignal(false) goes out afterwards, so its
            // listeners run after the switch.
            _view.SwitchState(step);
            ResetStateSignal.Dispatch(false);
        }

        void onDisableButton(ButtonTypes buttonType, bool state)
        {
            DisableButtonSignal.Dispatch(buttonType, state);
        }

        Result CheckFullComplete()
        {
            // The total is the number of child states found in Start and the completed count comes
            // from the view; for example, 5 states with 3 reported done gives Result(name, 5, 3).
            return new Result(_view.MiniGameName, _states.Length, _view.ReportStatesCompleted());
        }

        void SubmitAndReturn()
        {
            SubmitResult();
            RemoveRootSignal.Dispatch();
        }

        void onResetMiniGame()
        {
            // Listeners receive ResetStateSignal(true) before the view returns to its first state.
            ResetStateSignal.Dispatch(true);
            _view.SwitchToFirstState();
        }

        /// <summary>
        /// Dispatches in order: the automatic ad request, then the result submission, then
        /// RemoveRootSignal.
        /// </summary>
        void onEndMiniGame()
        {
            ShowAdsSignal.Dispatch(AdType.Automatic);
            SubmitAndReturn();
        }

        void SubmitResult()
        {
            SubmitResultSignal.Dispatch(CheckFullComplete());
        }

        /// <summary>
        /// Hook for subclasses: the ICompletable's OnCompleted event is routed here, but the base
        /// does nothing.
        /// </summary>
        public virtual void onCompleted()
        {
        }
    }
}
