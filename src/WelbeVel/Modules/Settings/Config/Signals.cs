/*
 * Parameterless signals; SettingsContext binds show and hide across contexts.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Settings.Config {
    public class ShowSettingsSignal : Signal {
    }

    public class HideSettingsSignal : Signal {

    }

    public class LoadSettingsSignal : Signal {

    }
}
