/*
 * Button view that adds no behaviour to the base button.
 */
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.Database.Views
{
    public class HideBoutiqueView : ButtonView
    {
    }
}
