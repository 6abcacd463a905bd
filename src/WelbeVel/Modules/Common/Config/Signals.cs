/*
 * Signals shared across modules: start, switch an effect on or off, pass a mini-game name, and set
 * the interactable state of a button type.
 */
using strange.extensions.signal.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common.Config
{
    public class StartSignal : Signal
    {
    }

    public class ToggleEffectSignal : Signal<bool>
    {
    }

    public class PassMiniGameNameSignal : Signal<MiniGameName>
    {
    }

    public class DisableButtonSignal : Signal<ButtonTypes, bool>
    {
    }
}
