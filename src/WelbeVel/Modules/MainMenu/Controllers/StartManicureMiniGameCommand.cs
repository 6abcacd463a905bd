/*
 * Loads the Manicure scene additively. MainMenuContext runs it on StartManicureMiniGameSignal.
 */
using strange.extensions.command.impl;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartManicureMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Manicure");
        }
    }
}
