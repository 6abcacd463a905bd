/*
 * Contract for sending one analytics event made of a category and an action, optionally with a
 * text label and an integer value.
 */
namespace WelbeVel.Modules.Analysis.Config
{
    public interface IAnalytics
    {
        void SendEventToAnalytics(string category, string action);
        void SendEventToAnalytics(string category, string action, string eventLabel);
        void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue);
    }
}
