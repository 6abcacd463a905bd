/*
 * Strange command that additively loads the scene named IAP, keeping scenes already open;
 * MainContext runs it on each LoadIAPSignal dispatch.
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class LoadIAPCommand : Command
	{

		#region Dependencies

		#endregion

		#region Constructors

		public LoadIAPCommand()
		{
		}

		#endregion

		#region Command methods

		public override void Execute()
		{
			Application.LoadLevelAdditive("IAP");
		}
			
		#endregion
	}
}
