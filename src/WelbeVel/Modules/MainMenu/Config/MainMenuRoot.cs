/*
 * Scene root that creates the main menu context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class MainMenuRoot : ContextView
    {
        void Awake()
        {
            context = new MainMenuContext(this);
        }
    }
}
