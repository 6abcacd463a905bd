/*
 * Button view that adds no behaviour to the base button.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
  using WelbeVel.Modules.Common.Views;

  public class ResetMiniGameButtonView : ButtonView
  {
  }
}
