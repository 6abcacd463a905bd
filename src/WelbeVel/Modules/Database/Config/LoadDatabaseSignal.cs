/*
 * Parameterless signal declared for loading the database.
 */
namespace WelbeVel.Modules.Database.Config {
	using strange.extensions.signal.impl;

	public class LoadDatabaseSignal : Signal
	{
		public LoadDatabaseSignal() : base() { }

	}
}
