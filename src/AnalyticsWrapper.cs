/*
 * Sends design events to GameAnalytics, Unity Analytics and Firebase, holding plain events in a
 * queue until Firebase reports its dependencies ready. InitializeAnalytics must run before any
 * NewDesignEvent call, because it creates the queue.
 */
using GameAnalyticsSDK;
using Firebase.Analytics;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;
using UnityEngine.Analytics;

public static class AnalyticsWrapper
{
    private static bool analyticsReady = false;
    private static Queue<string> eventQueue;

    public static void InitializeAnalytics()
    {
        eventQueue = new Queue<string>();

        GameAnalytics.Initialize();
        AppsFlyerInitializer.Initialize();

        FirebaseInitializer.Initialize(() =>
        {
            // Queued events are flushed before the ready flag is set, so they go out ahead of
            // events sent directly afterwards.
            SendQueuedEvents();
            analyticsReady = true;
        });
    }

    private static void SendQueuedEvents()
    {
        while (eventQueue.Count > 0)
        {
            SubmitDesignEvent(eventQueue.Dequeue());
        }
    }

    public static void NewDesignEvent(string eventName)
    {
        if (!analyticsReady)
        {
            eventQueue.Enqueue(eventName);
        }
        else
        {
            SubmitDesignEvent(eventName);
        }
    }

    /// <summary>
    /// Valued events bypass the queue and the ready check and go only to GameAnalytics.
    /// </summary>
    public static void NewDesignEvent(string eventName, float eventValue)
    {
        //UnityEngine.Analytics doesn't take event value
        GameAnalytics.NewDesignEvent(eventName, eventValue);
    }

    private static void SubmitDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
        Analytics.CustomEvent(eventName);
        FirebaseAnalytics.LogEvent(eventName);
    }
}
