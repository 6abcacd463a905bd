/*
 * Configures the notifications module's StrangeIoC context. A StartSignal runs
 * StartNotificationsCommand, and each notification view type is paired with its mediator, so that
 * mediator is created and registered when the view appears.
 */
namespace WelbeVel.Modules.Notifications.Config {
    using UnityEngine;
    using WelbeVel.Modules.Common.Config;
    using WelbeVel.Modules.Notifications.Controllers;
    using WelbeVel.Modules.Notifications.Views;

    public class NotificationsContext : SignalContext {

        public NotificationsContext(MonoBehaviour view) : base(view) {
        }

        public NotificationsContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags) {
        }

        /// <summary>
        /// A new notification view needs its own line here. Without one, no mediator is attached,
        /// and its Init, labels and Show are never driven.
        /// </summary>
        protected override void mapBindings() {

            commandBinder.Bind<StartSignal>().To<StartNotificationsCommand>();

            mediationBinder.Bind<LevelUpNotificationView>().To<LevelUpNotificationMediator>();
            mediationBinder.Bind<QuitGameNotificationView>().To<QuitGameNotificationMediator>();
            mediationBinder.Bind<BuyItemView>().To<BuyItemMediator>();
            mediationBinder.Bind<NotEnoughMoneyView>().To<NotEnoughMoneyMediator>();
            mediationBinder.Bind<NotPassedRestrictionLevelView>().To<NotPassedRestrictionLevelMediator>();
        }
    }
}
