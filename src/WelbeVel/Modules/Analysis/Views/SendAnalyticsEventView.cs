/*
 * Implements the analytics event calls as a view. Each call fixes a category, wraps its one detail
 * (the level name, or the ad type's name) in extra parameters, and raises OnSendEvent for its
 * mediator. Game and purchase events carry empty extra parameters, and a call with no subscriber
 * does nothing.
 */
using System;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    public class SendAnalyticsEventView : View, IAnalyticsEvents
    {
        public event Action<CategoryType, ActionType, ExtraParams> OnSendEvent;

        public void SendGameEvent(ActionType actionType)
        {
            onSendEvent(CategoryType.Game, actionType, new ExtraParams());
        }

        public void SendLevelEvent(ActionType actionType, string levelName)
        {
            onSendEvent(CategoryType.Level, actionType, new ExtraParams(levelName));
        }

        public void SendADEvent(ActionType actionType, AdType adType)
        {
            onSendEvent(CategoryType.AD, actionType, new ExtraParams(adType.ToString()));
        }

        public void SendIAPEvent(ActionType actionType)
        {
            onSendEvent(CategoryType.IAP, actionType, new ExtraParams());
        }

        void onSendEvent(CategoryType category, ActionType actionType, ExtraParams extraParams)
        {
            if (OnSendEvent != null)
            {
                OnSendEvent(category, actionType, extraParams);
            }
        }
    }
}
