/*
 * Adds nothing to ButtonView; only its distinct type sets it apart.
 */
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.Settings.Views {
    public class ShowSettingsView : ButtonView {
    }
}
