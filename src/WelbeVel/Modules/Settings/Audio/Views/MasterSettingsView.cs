/*
 * A distinct type, so SettingsContext can bind it to MasterSettingsMediator.
 */
using UnityEngine;

namespace WelbeVel.Modules.Settings.Audio.Views {
    public class MasterSettingsView : BaseAudioSettingsView {


    }
}
