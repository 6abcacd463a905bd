/*
 * Loads the Makeup scene additively. MainMenuContext runs it on StartMakeupMiniGameSignal.
 */
using strange.extensions.command.impl;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartMakeupMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Makeup");
        }
    }
}
