/*
 * Start-mini-game button with no additions; it gives the pedicure mediator its own type to inject.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class PedicureMiniGameButtonView : StartMiniGameButtonView
    {
    }
}
