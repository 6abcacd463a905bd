/*
 * Start-mini-game button with no additions; it gives the spa mediator its own type to inject.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class SpaMiniGameButtonView : StartMiniGameButtonView
    {
    }
}
