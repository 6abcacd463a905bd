/*
 * Signal carrying an AdType; AdsContext binds it as a shared singleton.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Ads.Config
{
    public class ShowAdsSignal : Signal<AdType>
    {
    }
}
