using strange.extensions.mediation.impl;
using WelbeVel.Modules.Analysis.Config;

namespace WelbeVel.Modules.Analysis.Views
{
    public class AnalyticsMediator : Mediator
    {
        [Inject]
        public SendEventAnalyticsSignal _sendEventAnalyticsSignal { get; set; }

        private AnalyticsView _view;

        public override void PreRegister()
        {
            _view = GetComponent<AnalyticsView>();
        }

        public override void OnRegister()
        {
            _view.Init();
            _sendEventAnalyticsSignal.AddListener(onSendEvent);
        }

        public override void OnRemove()
        {
            _sendEventAnalyticsSignal.RemoveListener(onSendEvent);
            _view.CleanUp();
        }

        void onSendEvent(CategoryType category, ActionType action, ExtraParams extraParams)
        {
            _view.SendEvent(category, action, extraParams);
        }
    }
}
