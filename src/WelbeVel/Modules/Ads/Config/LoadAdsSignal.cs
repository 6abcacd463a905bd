/*
 * Declares a parameterless StrangeIoC signal; its listeners receive no arguments.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Ads.Config
{
    public class LoadAdsSignal : Signal
    {
    }
}
