/*
 * A trigger reports start or stop through a single event.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface ITrigger
    {
        event Action<TriggerState> OnTrigger;
    }
}
