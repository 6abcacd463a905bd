/*
 * Creates and stores a SettingsContext for this root component when Unity calls Awake.
 */
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Settings.Config {
    public class SettingsRoot : ContextView {

        public SettingsRoot() {
        }

        void Awake() {
            context = new SettingsContext(this);
        }
    }
}
