/*
 * Mediator that assembles an objective. It gives the BaseObjectiveView the trigger, action and
 * completable found on its own object or its children, initialises the view, and passes reset
 * signals through to it. The listener added in OnRegister is removed in OnRemove, together with
 * the view's CleanUp.
 */
using UnityEngine;

using strange.extensions.mediation.impl;

using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    public class BaseObjectiveMediator : Mediator
    {
        private BaseObjectiveView _view;
        private ICompletable<int> _completable;

        #region INJECTIONS
        [Inject]
        public ResetStateSignal ResetStateSignal { get; set; }

        #endregion

        public override void PreRegister()
        {
            SetView(GetComponent<BaseObjectiveView>());
        }

        public override void OnRegister()
        {
            ResetStateSignal.AddListener(onReset);

            // At registration, not in Start: an objective of a state that is hidden before its first frame does not start.
            _view.SetTrigger(GetComponentInChildren<ITrigger>());
            // GetComponentInChildren checks this GameObject first and then its children, returning
            // only the first match of each type.
            _view.SetAction(GetComponentInChildren<IAction>());
            _view.SetCompletable(GetComponentInChildren<ICompletable>());

            _view.Init();
        }

        public override void OnRemove()
        {
            ResetStateSignal.RemoveListener(onReset);
            _view.CleanUp();
        }

        private void SetView(BaseObjectiveView view)
        {
            _view = view;
            _completable = _view.GetComponent<ICompletable<int>>();
        }

        /// <summary>
        /// The hard-reset flag is passed to the view unchanged.
        /// </summary>
        private void onReset(bool isHardReset)
        {
            _view.Reset(isHardReset);
        }
    }
}
