/*
 * Kinds of notification the notifications module can show.
 */
namespace WelbeVel.Modules.Notifications.Config {

    public enum NotificationType {
        BuyItem,
        NoMoney,
        NotPassedRestrictionLevel,
        QuitGame,
        LevelUp
    }
}
