/*
 * Strange command with an empty Execute, so running it has no effect.
 */
using strange.extensions.command.impl;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class StartIAPCommand : Command
	{
		#region Constructors

		public StartIAPCommand()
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
