/*
 * StrangeIoC signal that passes a NotificationType value to its listeners.
 */
namespace WelbeVel.Modules.Notifications.Config
{
  using UnityEngine;
  
  public class ShowNotificationSignal : strange.extensions.signal.impl.Signal<NotificationType>
  {
  }
}
