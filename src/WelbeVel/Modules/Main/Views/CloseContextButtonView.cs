/*
 * Button view that adds no behaviour to the base button.
 */
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonView : ButtonView
    {
    }
}
