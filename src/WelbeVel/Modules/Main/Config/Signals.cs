/*
 * Two parameterless signals of the main module, one to start the game and one to remove the root.
 */
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Main.Config
{
    public class StartGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.Main.Config
{
    public class RemoveRootSignal : strange.extensions.signal.impl.Signal { }
}
