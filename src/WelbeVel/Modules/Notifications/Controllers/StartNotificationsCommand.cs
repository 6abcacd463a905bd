/*
 * Command that StartSignal triggers in the notifications context; its Execute is empty, so running
 * it changes nothing.
 */
namespace WelbeVel.Modules.Notifications.Controllers {
    using strange.extensions.command.impl;

    public class StartNotificationsCommand : Command {
        
        public StartNotificationsCommand() {
        }

        public override void Execute() {
        }
    }
}
