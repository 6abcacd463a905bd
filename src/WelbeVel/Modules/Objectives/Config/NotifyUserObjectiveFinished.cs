/*
 * Raises OnNotify whenever the watched objective completes, whichever objective it reports.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;

    public class NotifyUserObjectiveFinished : ObjectiveCompletedReaction {

        protected override void onCompletedObjective(IObjective objective) {
            onNotify();
        }
    }
}
