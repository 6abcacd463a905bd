/*
 * Completion events, one without a payload and one carrying a value of a given type.
 */
using System;

namespace WelbeVel.Modules.Objectives.Config
{
    public interface ICompletable
    {
        event Action OnCompleted;
    }

    public interface ICompletable<T>
    {
        event Action<T> OnCompleted;
    }
}
