/*
 * A mini-game announces a state switch through a single event.
 */
using System;

namespace WelbeVel.Modules.MiniGames.Config
{
    public interface IMiniGame
    {
        event Action OnSwitchState;
    }
}
