/*
 * Declares a parameterless StrangeIoC signal carrying no data to its listeners.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Analysis.Config
{
    public class StartAnalyticsSignal : Signal
    {
    }
}
