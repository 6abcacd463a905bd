/*
 * Turns clicks from ResetMiniGameButtonView into a ResetMiniGameSignal dispatch without arguments.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using WelbeVel.Modules.Common.Views;
  using WelbeVel.Modules.MiniGames.Config;

  public class ResetMiniGameButtonMediator : ButtonMediator
  {
    // Injections.
    [Inject]
    public ResetMiniGameSignal ResetSignal { get; set; }


    ResetMiniGameButtonView _view;

    #region MONOBEHAVIOUR
    public override void OnRegister()
    {
      // The view is fetched here, so _view stays null until registration.
      _view = GetComponent<ResetMiniGameButtonView>();

      base.OnRegister();
      _view.OnClick += onResetMiniGame;
    }

    public override void OnRemove()
    {
      base.OnRemove();
      // Unsubscribes so a removed mediator stops dispatching.
      _view.OnClick -= onResetMiniGame;
    }
    #endregion

    #region EVENTS
    void onResetMiniGame()
    {
      ResetSignal.Dispatch();
    }
    #endregion
  }
}
