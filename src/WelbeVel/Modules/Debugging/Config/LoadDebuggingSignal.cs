/*
 * Signal with no payload; only its dispatch carries meaning.
 */
using strange.extensions.signal.impl;
namespace WelbeVel.Modules.Debugging.Config
{
    public class LoadDebuggingSignal : Signal
    {
    }
}
