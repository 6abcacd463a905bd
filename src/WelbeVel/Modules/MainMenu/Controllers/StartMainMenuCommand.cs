/*
 * Command that MainMenuContext binds once to its start signal, so it runs at most once.
 */
using strange.extensions.command.impl;
using UnityEngine;
using WelbeVel.Modules.Common.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartMainMenuCommand : Command
    {
        
        public override void Execute()
        {
        }
    }
}
