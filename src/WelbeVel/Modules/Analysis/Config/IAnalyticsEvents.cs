/*
 * Contract for raising game, level, ad and in-app purchase events, each tagged with an action;
 * level and ad events also carry one extra detail.
 */
using WelbeVel.Modules.Ads.Config;

namespace WelbeVel.Modules.Analysis.Config
{
    public interface IAnalyticsEvents
    {
        void SendGameEvent(ActionType actionType);
        void SendLevelEvent(ActionType actionType, string levelName);
        void SendADEvent(ActionType actionType, AdType adType);
        void SendIAPEvent(ActionType actionType);
    }
}
