/*
 * StrangeIoC context for the ads module. It binds ShowAdsSignal as one instance shared with other
 * contexts, runs StartAdsCommands on StartSignal, and attaches AdsMediator to any AdsView.
 */
using UnityEngine;
using WelbeVel.Modules.Ads.Controllers;
using WelbeVel.Modules.Ads.Views;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using strange.extensions.context.api;

namespace WelbeVel.Modules.Ads.Config
{
	public class AdsContext : SignalContext 
	{
		public AdsContext(MonoBehaviour view)
			: base(view)
		{
		}

		public AdsContext(MonoBehaviour view, ContextStartupFlags flags)
			: base(view, flags)
		{
		}

		protected override void mapBindings ()
		{
            // CrossContext lets ShowAdMediator in another context dispatch the same signal
            // instance that AdsMediator listens to.
            injectionBinder.Bind<ShowAdsSignal>().ToSingleton().CrossContext();
            commandBinder.Bind<StartSignal>().To<StartAdsCommands>();
            mediationBinder.Bind<AdsView>().To<AdsMediator>();
		}

	}
}
