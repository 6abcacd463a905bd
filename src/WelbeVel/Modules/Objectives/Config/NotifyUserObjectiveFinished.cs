namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    using WelbeVel.Core.Debug;

    public class NotifyUserObjectiveFinished : ObjectiveCompletedReaction {

        protected override void onCompletedObjective(IObjective objective) {
            onNotify();
        }
    }
}
