/*
 * Command bound to ReceivedResultSignal that receives the dispatched Result through injection.
 */
using strange.extensions.command.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class ReceiveResultCommand : Command
    {

        [Inject]
        public Result _result { get; set; }

        public override void Execute()
        {

        }

    }
}
