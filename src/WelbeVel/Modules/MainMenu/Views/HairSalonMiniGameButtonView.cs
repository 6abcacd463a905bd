/*
 * Start-mini-game button with no additions; it gives the hair salon mediator its own type to
 * inject.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class HairSalonMiniGameButtonView : StartMiniGameButtonView
    {
    }
}
