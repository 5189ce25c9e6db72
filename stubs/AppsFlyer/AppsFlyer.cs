// Stand-in for the AppsFlyer SDK (4.x, global namespace): each call prints one line; nothing is sent.
using System;
using UnityEngine;

public class AppsFlyer : MonoBehaviour
{
    public static void setAppsFlyerKey(string key)
    {
        Console.WriteLine("AppsFlyer: dev key set");
    }

    public static void setAppID(string appleAppId)
    {
        Console.WriteLine("AppsFlyer: app id " + appleAppId);
    }

    public static void init(string devKey, string gameObject)
    {
        Console.WriteLine("AppsFlyer: initialized with callbacks on " + gameObject);
    }
}
