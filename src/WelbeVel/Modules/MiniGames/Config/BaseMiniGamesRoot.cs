/*
 * Scene root that creates the base mini-games context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.MiniGames.Config
{
    public class BaseMiniGamesRoot : ContextView
    {
        void Awake()
        {
            context = new BaseMiniGamesContext(this);
        }
    }
}
