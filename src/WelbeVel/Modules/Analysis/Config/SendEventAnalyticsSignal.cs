using strange.extensions.signal.impl;


namespace WelbeVel.Modules.Analysis.Config
{
    /// <summary>
    /// StrangeIoC signal passing a category, an action and an ExtraParams to its listeners.
    /// </summary>
    public class SendEventAnalyticsSignal : Signal<CategoryType, ActionType, ExtraParams>
    {
    }
}
