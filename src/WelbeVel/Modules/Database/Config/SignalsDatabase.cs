/*
 * Parameterless signals bound as cross-context singletons by DatabaseContext.
 */
namespace WelbeVel.Modules.Database.Config {
	using strange.extensions.signal.impl;

	public class ShowBoutiqueSignal : Signal
	{
		public ShowBoutiqueSignal() : base() { }

	}

	public class HideBoutiqueSignal : Signal
	{
		public HideBoutiqueSignal() : base() { }

	}
}
