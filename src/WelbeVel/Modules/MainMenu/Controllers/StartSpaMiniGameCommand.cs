/*
 * Loads the Spa scene additively. MainMenuContext runs it on StartSpaMiniGameSignal.
 */
using strange.extensions.command.impl;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartSpaMiniGameCommand : Command
    {
        public override void Execute()
        {
           Application.LoadLevelAdditive("Spa");
        }
    }
}
