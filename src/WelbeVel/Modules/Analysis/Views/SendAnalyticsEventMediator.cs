/*
 * Relays events raised by the view on the same game object onto the shared send-event signal, so
 * whatever calls that view reaches the analytics mediator without a reference to it. The view is
 * fetched in PreRegister because OnRegister subscribes to it.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    public class SendAnalyticsEventMediator : Mediator
    {
        [Inject]
        public SendEventAnalyticsSignal _sendEventAnalyticsSignal { get; set; }

        private SendAnalyticsEventView _view;

        public override void PreRegister()
        {
            _view = GetComponent<SendAnalyticsEventView>();
        }

        public override void OnRegister()
        {
            _view.OnSendEvent += onSendEvent;
        }

        /// <summary>
        /// Unsubscribing here keeps the view from calling back into a removed mediator.
        /// </summary>
        public override void OnRemove()
        {
            _view.OnSendEvent -= onSendEvent;
        }

        void onSendEvent(CategoryType category, ActionType actionType, ExtraParams extraParams)
        {
            _sendEventAnalyticsSignal.Dispatch(category, actionType, extraParams);
        }
    }
}
