/*
 * An action is driven by trigger start and stop, reports with an object payload, and can be reset.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface IAction
    {
        event Action<object> OnAct;
        event Action OnReset;

        void Act(TriggerState state);
        void ResetAction();
    }
}
