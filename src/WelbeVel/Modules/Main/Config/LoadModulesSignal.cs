/*
 * Parameterless Strange signal; MainContext binds it to the module-loading commands.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
	public class LoadModulesSignal : Signal
	{

	}
}
