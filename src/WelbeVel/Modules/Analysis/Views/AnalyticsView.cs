using strange.extensions.mediation.impl;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    public class AnalyticsView : View
    {
        IAnalytics _analytics;

        internal void Init()
        {
            _analytics = new GoogleUniversalAnalytics();
        }

        internal void CleanUp()
        {
        }

        internal void SendEvent(CategoryType category, ActionType action, ExtraParams extraParams)
        {
            if (extraParams.HasParameters)
            {
                _analytics.SendEventToAnalytics(category.ToString(), action.ToString(), extraParams.Parameters[0]);
            }
            else
            {
                _analytics.SendEventToAnalytics(category.ToString(), action.ToString());
            }
        }
    }
}
