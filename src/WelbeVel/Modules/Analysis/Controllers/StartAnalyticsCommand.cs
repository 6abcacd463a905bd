using WelbeVel.Modules.Analysis.Config;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Analysis.Controllers
{
    public class StartAnalyticsCommand : Command
    {
        public override void Execute()
        {
 
        }
    }
}
