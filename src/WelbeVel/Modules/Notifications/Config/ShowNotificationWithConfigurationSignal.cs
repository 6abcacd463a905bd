/*
 * StrangeIoC signal that passes a NotificationType together with a NotificationConfiguration.
 */
using UnityEngine;

namespace WelbeVel.Modules.Notifications.Config
{
  public class ShowNotificationWithConfigurationSignal : strange.extensions.signal.impl.Signal<NotificationType, NotificationConfiguration>
  {
  }
}
