/*
 * On execution, loads the scene named Debugging additively, so the currently open scenes stay
 * loaded.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Controllers{
	public class LoadDebuggingCommand : Command {

		public LoadDebuggingCommand(){

		}

		public override void Execute(){
			Application.LoadLevelAdditive ("Debugging");
		}
	}

}
