/*
 * Scene root that creates the notifications context when its object wakes.
 */
namespace WelbeVel.Modules.Notifications.Config {
    using strange.extensions.context.impl;

    public class NotificationsRoot : ContextView {

        public NotificationsRoot() {
        }

        void Awake() {
            context = new NotificationsContext(this);
        }
    }
}
