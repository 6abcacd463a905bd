/*
 * Mini-game signals: a state index to switch to, a reset flag, a submitted Result, and
 * parameterless reset and end signals.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.MiniGames.Config
{
    public class SwitchStateSignal : Signal<int> { }

    public class ResetStateSignal : Signal<bool> { }

    public class SubmitResultSignal : Signal<Result> { }

    public class ResetMiniGameSignal : Signal { }

    public class EndMiniGameSignal : Signal {}
}
