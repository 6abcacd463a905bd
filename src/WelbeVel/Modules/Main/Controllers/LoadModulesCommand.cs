/*
 * Command that starts each enabled module by dispatching its load signal, each gated by its own
 * Global flag. MainContext binds those signals to load commands such as LoadIAPCommand, so a
 * module whose flag is off is never loaded from here. Dispatches go in a fixed order: settings,
 * persistent data, ads, analytics, IAP, database, notifications. Reordering the checks changes
 * which load command starts first.
 */
using strange.extensions.command.impl;
using WelbeVel.Modules.Settings.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Ads.Config;
using WelbeVel.Modules.Analysis.Config;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.Common;

namespace WelbeVel.Modules.Main.Controllers
{
	public class LoadModulesCommand : Command
	{

		#region Dependencies

		[Inject]
		public LoadSettingsSignal LoadSettingsSignal {get; set;}

		[Inject]
		public LoadPersistantDataSignal LoadPersistantDataSignal {get; set;}

		[Inject]
		public LoadNotificationSignal LoadNotificationSignal {get; set;}

		[Inject]
		public LoadAdsSignal LoadAdsSignal {get; set;}

		[Inject]
		public LoadAnalyticsSignal LoadAnalyticsSignal { get; set; }

		[Inject]
		public LoadDatabaseSignal LoadDatabaseSignal {get; set;}

		[Inject]
		public LoadIAPSignal LoadIAPSignal {get; set;}

		#endregion

		#region Constructors

		public LoadModulesCommand()
		{
		}

		#endregion

		#region Command methods

		public override void Execute()
		{
		
			// For example, with only IAPModuleEnabled and DatabaseModuleEnabled true, this
			// dispatches LoadIAPSignal and then LoadDatabaseSignal and nothing else.
			if(Global.SettingsModuleEnabled)
			{
				LoadSettingsSignal.Dispatch();
			}

			if(Global.PersistentModuleEnabled)
			{
				LoadPersistantDataSignal.Dispatch();
			}

			if(Global.AdsModuleEnabled)
			{
				LoadAdsSignal.Dispatch();
			}
			
			if(Global.AnalyticsModuleEnabled)
			{
				LoadAnalyticsSignal.Dispatch();
			}
			
			if(Global.IAPModuleEnabled)
			{
				LoadIAPSignal.Dispatch();
			}

			if(Global.DatabaseModuleEnabled)
			{
				LoadDatabaseSignal.Dispatch();
			}

			if(Global.NotificationModuleEnabled)
			{
				LoadNotificationSignal.Dispatch();
			}

		}
			
		#endregion
	}
}
