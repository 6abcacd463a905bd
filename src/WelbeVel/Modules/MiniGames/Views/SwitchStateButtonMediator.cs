/*
 * Relays the step of a SwitchStateButtonView click as a SwitchStateSignal dispatch.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using UnityEngine;
  using WelbeVel.Modules.Common.Views;
  using WelbeVel.Modules.MiniGames.Config;

  public class SwitchStateButtonMediator : ButtonMediator
  {
    // Injections.
    [Inject]
    public SwitchStateButtonView View { get; set; }

    [Inject]
    public SwitchStateSignal SwitchStateSignal { get; set; }

    #region MONOBEHAVIOUR
    public override void OnRegister()
    {
      base.OnRegister();
      View.OnClick += onSwitchState;
    }

    public override void OnRemove()
    {
      base.OnRemove();
      View.OnClick -= onSwitchState;
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// The step is passed unchanged; a view configured with -1 dispatches -1.
    /// </summary>
    void onSwitchState(int step)
    {
      SwitchStateSignal.Dispatch(step);
    }
    #endregion
  }
}
