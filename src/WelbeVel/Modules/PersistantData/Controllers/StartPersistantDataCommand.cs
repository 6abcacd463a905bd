/*
 * Command bound to StartSignal by the persistent-data context, and its Execute does nothing.
 */
using UnityEngine;

using strange.extensions.command.impl;

namespace WelbeVel.Modules.PersistantData.Controllers
{
    public class StartPersistantDataCommand : Command
    {
        public override void Execute()
        {

        }
    }
}
