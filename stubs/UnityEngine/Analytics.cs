// Stand-in for Unity Analytics (UnityEngine.Analytics): each event prints one line, nothing is sent.
using System;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
        NotInitialized
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            Console.WriteLine("Unity Analytics: custom event " + customEventName);
            return AnalyticsResult.Ok;
        }
    }
}
