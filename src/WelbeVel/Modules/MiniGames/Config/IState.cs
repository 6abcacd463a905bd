/*
 * A state reports itself when it completes and announces when it resets.
 */
using System;

namespace WelbeVel.Modules.MiniGames.Config
{
    public interface IState
    {
        event Action<IState> OnCompleted;
        event Action OnReset;
    }
}
