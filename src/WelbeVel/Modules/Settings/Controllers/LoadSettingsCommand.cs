/*
 * When run, loads the Settings scene additively, alongside the scenes already loaded.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Settings.Controllers {
    public class LoadSettingsCommand : Command {

        public override void Execute() {
            Application.LoadLevelAdditive("Settings");
        }
    }
}
