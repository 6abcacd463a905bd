/*
 * Command that loads the scene named "Ads" additively.
 */
using UnityEngine;
using WelbeVel.Modules.Ads.Config;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Ads.Controllers
{
    public class LoadAdsCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Ads");
        }
    }
}
