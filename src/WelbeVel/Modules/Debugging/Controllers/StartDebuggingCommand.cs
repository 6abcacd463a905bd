/*
 * Command bound to StartSignal in DebugContext; its Execute performs no work.
 */
using UnityEngine;
using strange.extensions.command.impl;
using WelbeVel.Data.Common;
using strange.extensions.command.api;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.Debugging.Controllers{
	public class StartDebuggingCommand : Command {

		public StartDebuggingCommand (){

		}

		public override void Execute(){

		}
	}

}
