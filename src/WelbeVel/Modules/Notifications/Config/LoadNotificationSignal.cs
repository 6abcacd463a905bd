/*
 * StrangeIoC signal without payload; Dispatch calls its listeners with no arguments.
 */
namespace WelbeVel.Modules.Notifications.Config
{
  using UnityEngine;

  public class LoadNotificationSignal : strange.extensions.signal.impl.Signal
  {
  }
}
