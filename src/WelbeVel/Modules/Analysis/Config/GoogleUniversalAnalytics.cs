/*
 * Sends analytics events through the Google Analytics for Unity singleton. The two shorter
 * overloads fill in a null label and the value -1 and pass on to the four-argument one, which logs
 * the event. DebugEvents writes a rich-text summary to the Unity console only while
 * Global.DEBUGGING is set.
 */
using System.Text;
using UnityEngine;
using WelbeVel.Modules.Common;

namespace WelbeVel.Modules.Analysis.Config
{
    public class GoogleUniversalAnalytics : IAnalytics
    {

        public void SendEventToAnalytics(string category, string action)
        {
            // A null label and -1 as the value fill the missing arguments of LogEvent.
            SendEventToAnalytics(category, action, null, -1);
        }
        public void SendEventToAnalytics(string category, string action, string eventLabel)
        {
            SendEventToAnalytics(category, action, eventLabel, -1);
        }
        public void SendEventToAnalytics(string category, string action, string eventLabel, int eventValue)
        {
            // GoogleAnalyticsV4.instance must exist before any event is sent.
            GoogleAnalyticsV4.instance.LogEvent(category, action, eventLabel, eventValue);
            DebugEvents(category, action, eventLabel);
        }


        void DebugEvents(string category, string action, string eventLabel)
        {
            var builder = new StringBuilder();
            // Unity's console renders these bold and color tags as rich text.
            builder.Append("<b><color=olive> - ANALYTICS - </color></b>");
            builder.Append("<b> Category : </b>" + category);
            builder.Append("<b> Action : </b>" + action);
            builder.Append("<b> EventLabel : </b>" + eventLabel);

            if (Global.DEBUGGING)
            {
                Debug.Log(builder.ToString());
            }
        }
    }
}
