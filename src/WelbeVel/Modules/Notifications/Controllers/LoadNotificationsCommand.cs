/*
 * Command that loads the scene named Notifications additively, leaving the scenes already loaded
 * in place.
 */
namespace WelbeVel.Modules.Notifications.Controllers {
    using strange.extensions.command.impl;
    using UnityEngine;

    public class LoadNotificationsCommand : Command {

        public LoadNotificationsCommand() {
        }

        public override void Execute() {
            Application.LoadLevelAdditive("Notifications");
        }
    }
}
