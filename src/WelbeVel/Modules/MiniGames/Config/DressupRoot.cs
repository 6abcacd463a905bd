/*
 * Scene root that creates the dressup mini-games context when its object wakes.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.MiniGames.Config
{
    public class DressupRoot : ContextView
    {
        void Awake()
        {
            context = new DressupMiniGamesContext(this);
        }
    }
}
