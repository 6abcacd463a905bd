/*
 * Root Strange signal context for the main scene. It binds shared signals as cross-context
 * singletons, maps each module's load signal to the command that brings that module up, and maps
 * main-scene views to their mediators. StartSignal runs StartMainCommand once; LoadModulesSignal
 * runs LoadModulesCommand once, plus the debugging loader when Global.DEBUGGING is set. Some
 * bindings depend on Global flags read here, so which commands and mediators exist is fixed when
 * the context maps its bindings.
 */
using UnityEngine;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Main.Controller;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.Main.Controllers;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.Settings.Controllers;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.Analysis.Controllers;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Notifications.Controllers;
using WelbeVel.Modules.Database.Controllers;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.PersistantData.Controllers;
using WelbeVel.Modules.Ads.Controllers;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.IAP.Controllers;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.Main.Config
{
	public class MainContext : SignalContext
	{
		public MainContext(MonoBehaviour view) : base(view)
		{
		}

		public MainContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags)
		{
		}

		#region SignalContext methods

		protected override void mapBindings ()
		{
			Instantiation();

			// ToSingleton with CrossContext gives one shared instance of each signal, visible to
			// contexts in additively loaded module scenes, so a dispatch in one context reaches
			// listeners in another.
			injectionBinder.Bind<SendEventAnalyticsSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<ShowNotificationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<EnableNotificationsSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowNotificationWithConfigurationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ReportItemBoughtSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SetConfigurations>().ToSingleton().CrossContext();

			injectionBinder.Bind<ToggleEffectSignal>().ToSingleton().CrossContext();



			commandBinder.Bind<StartSignal>().To<StartMainCommand>().Once();

			// These load commands are bound without Once, so dispatching a load signal again runs
			// its command again.
			commandBinder.Bind<LoadNotificationSignal>().To<LoadNotificationsCommand>();
			commandBinder.Bind<LoadSettingsSignal>().To<LoadSettingsCommand>();
			commandBinder.Bind<LoadDatabaseSignal>().To<LoadDatabaseCommand>();
			commandBinder.Bind<LoadPersistantDataSignal>().To<LoadPersistantDataCommand>();
			commandBinder.Bind<LoadAdsSignal>().To<LoadAdsCommand>();
			commandBinder.Bind<LoadAnalyticsSignal>().To<LoadAnalyticsCommand>();
			commandBinder.Bind<LoadIAPSignal>().To<LoadIAPCommand>();

			// The two complementary checks leave exactly one binding for LoadModulesSignal; with
			// debugging on, both LoadModulesCommand and LoadDebuggingCommand run for it.
			if(Global.DEBUGGING)
			{
				commandBinder.Bind<LoadModulesSignal>().To<LoadModulesCommand>().To<Debugging.Controllers.LoadDebuggingCommand>().Once();
			}

			if(!Global.DEBUGGING)
			{
				commandBinder.Bind<LoadModulesSignal>().To<LoadModulesCommand>().Once();

			}

			commandBinder.Bind<StartGameSignal>().To<Controller.StartGameCommand>();
			commandBinder.Bind<LoadMainMenuSignal>().To<MainMenu.Controllers.LoadMainMenuCommand>();

			mediationBinder.Bind<StartGameButtonView>().To<StartGameButtonMediator>();
			mediationBinder.Bind<QuitGameView>().To<QuitGameMediator>();
			mediationBinder.Bind<LoadDatabaseView>().To<LoadDatabaseMediator>();
			mediationBinder.Bind<EffectHandlerView>().To<EffectHandlerMediator>();

			// SendAnalyticsEventView only gets a mediator when the analytics module is enabled,
			// the same flag LoadModulesCommand checks before loading analytics.
			if(Global.AnalyticsModuleEnabled)
			{
				mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
			}

		}

		#endregion

		#region Context methods

		private void Instantiation()
		{
		}

		#endregion
	}
}
