/*
 * Button view whose Disable makes the button non-interactable.
 */
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonView : ButtonView
    {
        internal void Disable()
        {
            SetInteractable(false);
        }
    }
}
