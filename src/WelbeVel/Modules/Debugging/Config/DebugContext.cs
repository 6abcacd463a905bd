/*
 * Binds the debugging module: StartSignal runs StartDebuggingCommand, and the currency and
 * experience debug views each get their mediator.
 */
using UnityEngine;
using WelbeVel.Modules.Common.Config;
using strange.extensions.context.api;
using WelbeVel.Modules.Debugging.Views;
using WelbeVel.Modules.Debugging.Controllers;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Config{
	public class DebugContext : SignalContext{

		public DebugContext (MonoBehaviour view) : base(view){}

		public DebugContext (MonoBehaviour view, ContextStartupFlags flags) : base(view, flags){}

		protected override void mapBindings(){
			Instantiate ();
			commandBinder.Bind<StartSignal>().To<StartDebuggingCommand>();
			mediationBinder.Bind<DebugCurrencyView> ().To<DebugCurrencyMediator> ();
			mediationBinder.Bind<DebugExperienceView> ().To<DebugExperienceMediator> ();
		}

		private void Instantiate(){
		}
	}

}
