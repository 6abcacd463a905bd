/*
 * StrangeIoC signal that passes a single bool to its listeners.
 */
namespace WelbeVel.Modules.Notifications.Config
{
  using UnityEngine;
  
  public class ReportItemBoughtSignal : strange.extensions.signal.impl.Signal<bool>
  {
  }
}
