/*
 * Signals that select a mini-game together with an option, or pass an option on its own.
 */
namespace WelbeVel.Modules.Database.Config {
	using strange.extensions.signal.impl;
	using WelbeVel.Modules.MiniGames.Config;

	public class ChangeMiniGameSignal : Signal<MiniGameName, OptionType>
	{
	}

	public class PassOptionTypeSignal : Signal<OptionType>
	{
	}
}
