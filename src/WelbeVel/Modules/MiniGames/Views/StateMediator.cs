/*
 * State mediator with no additions to its base.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  public class StateMediator : BaseStateMediator
  {
  }
}
