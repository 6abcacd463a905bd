/*
 * Context for the spa mini game. Both constructors pass the view, and the startup flags if given,
 * unchanged to BaseMiniGamesContext and add nothing.
 */
using strange.extensions.context.api;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config
{
    public class SpaContext : BaseMiniGamesContext
    {
        public SpaContext(MonoBehaviour view) : base(view)
        {
        }

        public SpaContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }
    }
}
