/*
 * Command that DatabaseContext binds to run only once, on StartSignal.
 */
namespace WelbeVel.Modules.Database.Controllers {
	using strange.extensions.command.impl;
	using UnityEngine;
	using WelbeVel.Modules.Database.Config;
	
	public class StartDatabaseCommand : Command
	{
		public StartDatabaseCommand() {
		}
		

		public override void Execute() {
		}
	}
}
