using UnityEngine;
using WelbeVel.Modules.Analysis.Config;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Analysis.Controllers
{
    public class LoadAnalyticsCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Analytics");
        }
    }
}
