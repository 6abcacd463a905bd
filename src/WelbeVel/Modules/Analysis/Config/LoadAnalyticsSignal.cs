/*
 * Declares a parameterless StrangeIoC signal; listeners get no arguments.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Analysis.Config
{
    public class LoadAnalyticsSignal : Signal
    {
    }
}
