/*
 * Declares a parameterless StrangeIoC signal; dispatching it passes no data.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Ads.Config
{
    public class StartAdsSignal : Signal
    {
    }
}
