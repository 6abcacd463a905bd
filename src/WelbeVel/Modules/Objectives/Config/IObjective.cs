/*
 * An objective reports itself when it starts and when it completes.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface IObjective
    {
        event Action<IObjective> OnCompleted;
        event Action<IObjective> OnStarted;
    }
}
