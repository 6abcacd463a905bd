/*
 * Turns completion of an IState on the same GameObject into a notification and re-raises mini-game
 * state switches as its own OnSwitchState. Awake finds the state on this object and the mini-game
 * on the object behind Action. OnEnable and OnDisable then add and remove the same handlers in
 * matching pairs, so a disable and enable cycle leaves no duplicate subscriptions.
 */
using System;

using UnityEngine;

using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Objectives.Config
{
    public class StateReaction : ActionReaction, IStateReaction
    {
        public event System.Action OnSwitchState;

        private IMiniGame _miniGame;
        private IState _state;

        protected override void Awake()
        {
            // Either lookup may stay null, and the enable and disable handlers skip whichever one
            // is missing.
            _state = GetComponent<IState>();

            if (Action != null)
            {
                _miniGame = Action.GetComponent<IMiniGame>();
            }
        }

        protected override void OnEnable()
        {
            if (_state != null)
            {
                _state.OnCompleted += onCompleted;
                _state.OnReset += onReset;
            }

            if (_miniGame != null)
            {
                _miniGame.OnSwitchState += onSwitchState;
            }
        }

        protected override void OnDisable()
        {
            if (_state != null)
            {
                _state.OnCompleted -= onCompleted;
                _state.OnReset -= onReset;
            }

            if (_miniGame != null)
            {
                _miniGame.OnSwitchState -= onSwitchState;
            }
        }

        protected virtual void onCompleted(IState state)
        {
            // A completed state counts as a notification for this reaction.
            onNotify();
        }

        protected virtual void onSwitchState()
        {
            if (OnSwitchState != null)
            {
                OnSwitchState();
            }
        }
    }
}
