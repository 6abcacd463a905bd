/*
 * Adds the scene named PersistantData to the scenes already loaded, without unloading them.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.PersistantData.Controllers
{
    public class LoadPersistantDataCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("PersistantData");
        }
    }
}
