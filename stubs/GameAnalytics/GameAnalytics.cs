// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): each call prints one line; nothing is sent.
// Its enums (GAErrorSeverity and others) are declared in src/SharedTypes.cs.
using System;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public class GameAnalytics : MonoBehaviour
    {
        public static void Initialize()
        {
            Console.WriteLine("GameAnalytics: initialized");
        }

        public static void NewDesignEvent(string eventName)
        {
            Console.WriteLine("GameAnalytics: design event " + eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Console.WriteLine($"GameAnalytics: design event {eventName} = {eventValue}");
        }

        public static void NewErrorEvent(GAErrorSeverity severity, string message)
        {
            Console.WriteLine($"GameAnalytics: error event {severity}: {message}");
        }
    }
}
