/*
 * StrangeIoC context for the analytics module. It runs StartAnalyticsCommand when StartSignal
 * fires and attaches AnalyticsMediator to any AnalyticsView.
 */
using UnityEngine;
using WelbeVel.Modules.Analysis.Controllers;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using strange.extensions.context.api;

namespace WelbeVel.Modules.Analysis.Config
{
    public class AnalyticsContext : SignalContext 
    {
        public AnalyticsContext(MonoBehaviour view)
            : base(view)
        {
        }
        
        public AnalyticsContext(MonoBehaviour view, ContextStartupFlags flags)
            : base(view, flags)
        {
        }
        
        protected override void mapBindings ()
        {
          
            injectionBinder.Bind<IAnalytics>().ToValue(new GoogleUniversalAnalytics()).ToSingleton();
            commandBinder.Bind<StartSignal>().To<StartAnalyticsCommand>();
            mediationBinder.Bind<AnalyticsView>().To<AnalyticsMediator>();
        }
    }
}
