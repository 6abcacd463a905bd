/*
 * Concrete state view with no additions to its base behaviour.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  public class StateView : BaseStateView
  {
  }
}
