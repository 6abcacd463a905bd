/*
 * Start-mini-game button with no additions; it gives the manicure mediator its own type to inject.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class ManicureMiniGameButtonView : StartMiniGameButtonView
    {
    }
}
