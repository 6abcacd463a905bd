/*
 * Something that can be enabled, notifies listeners and announces resets.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface IActionReaction
    {
        bool IsEnabled { get; }

        event Action OnNotify;
        event Action OnReset;
    }
}
