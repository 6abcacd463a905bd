/*
 * Signal types for the main menu. There is one per mini-game start, one to load the menu, one that
 * carries a Color and one that carries a mini-game Result. MainMenuContext binds each start signal
 * to a command that loads that game's scene.
 */
namespace WelbeVel.Modules.MainMenu.Config
{
    public class LoadMainMenuSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartSpaMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartManicureMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class ChangeColourSignal : strange.extensions.signal.impl.Signal<UnityEngine.Color> { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartPedicureMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartMakeupMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartHairSalonMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    public class StartDressupMiniGameSignal : strange.extensions.signal.impl.Signal { }
}

namespace WelbeVel.Modules.MainMenu.Config
{
    /// <summary>
    /// Its Result argument is injected into ReceiveResultCommand when MainMenuContext fires that
    /// command.
    /// </summary>
    public class ReceivedResultSignal : strange.extensions.signal.impl.Signal<MiniGames.Config.Result> { }
}
