/*
 * Command that MainContext runs once on StartSignal; its Execute is empty, so it changes no state.
 */
using strange.extensions.command.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.Main.Controllers
{
	public class StartMainCommand : Command
	{
		#region Constructors

		public StartMainCommand()
		{
		}

		#endregion

		#region Command methods

		public override void Execute()
		{
		}


		#endregion
	}
}
