/*
 * Command bound to StartSignal by AdsContext; Execute does nothing.
 */
using WelbeVel.Modules.Ads.Config;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Ads.Controllers
{
    public class StartAdsCommands : Command
    {
        public override void Execute()
        {
 
        }
    }
}
