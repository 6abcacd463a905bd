// Stand-in for the Google Analytics plug-in's GoogleAnalyticsV4 (no analytics service here): events go to the log.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance { get; } = new GoogleAnalyticsV4();

    public void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("GoogleAnalyticsV4 event: " + category + " / " + action + " / " + label + " / " + value);
    }
}
