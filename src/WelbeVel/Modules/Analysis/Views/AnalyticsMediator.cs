/*
 * Forwards each dispatch of the shared send-event signal to the injected analytics service,
 * turning the category and action enums into their names. The listener is added in OnRegister and
 * removed in OnRemove, so this mediator sends nothing while it is not registered.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    public class AnalyticsMediator : Mediator
    {
        [Inject]
        public SendEventAnalyticsSignal _sendEventAnalyticsSignal { get; set; }

        [Inject]
        public IAnalytics _analytics { get; set; }

        public override void OnRegister()
        {
            _sendEventAnalyticsSignal.AddListener(onSendEvent);
        }

        public override void OnRemove()
        {
            _sendEventAnalyticsSignal.RemoveListener(onSendEvent);
        }

        void onSendEvent(CategoryType category, ActionType action, ExtraParams extraParams)
        {
            // Only the first extra parameter becomes the label; any further ones are ignored, and
            // the overload that takes an integer value is not used here.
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
