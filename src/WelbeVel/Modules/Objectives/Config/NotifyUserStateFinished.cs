/*
 * Forwards each completed state to onNotify without inspecting which state finished.
 */
namespace WelbeVel.Modules.Objectives.Config {
    using UnityEngine;
    using WelbeVel.Modules.MiniGames.Config;

    public class NotifyUserStateFinished : StateReaction {

        protected override void onCompleted(IState state) {
            onNotify();
        }
    }
}
