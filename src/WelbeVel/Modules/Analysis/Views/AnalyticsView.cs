/*
 * Empty view with no behaviour beyond the framework's base view.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Analysis.Views
{
    public class AnalyticsView : View
    {
    }
}
