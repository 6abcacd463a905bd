/*
 * View base whose Init and CleanUp hooks are empty until a subclass overrides them.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
    public class BaseView : View
    {
        internal virtual void Init()
        {
        }

        internal virtual void CleanUp()
        {
        }
    }
}
