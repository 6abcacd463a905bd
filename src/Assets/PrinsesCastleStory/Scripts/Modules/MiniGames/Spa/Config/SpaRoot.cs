/*
 * Creates the spa mini-game's StrangeIoC context when this scene object wakes.
 */
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config
{
    public class SpaRoot : ContextView
    {
        void Awake()
        {
            context = new SpaContext(this);
        }
    }
}
