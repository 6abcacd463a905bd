/*
 * Command that answers the start of the game by dispatching the injected LoadMainMenuSignal, so
 * whatever is bound to that signal runs.
 */
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Models;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.Main.Controller
{
    public class StartGameCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public LoadMainMenuSignal LoadMainMenuSignal { get; set; }

        public override void Execute()
        {
            LoadMainMenuSignal.Dispatch();
        }
    }
}
