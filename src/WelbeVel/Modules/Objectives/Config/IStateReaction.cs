/*
 * Something that announces a state switch through a single event.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface IStateReaction
    {
        event Action OnSwitchState;
    }
}
