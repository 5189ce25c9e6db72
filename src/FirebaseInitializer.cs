/*
 * Checks Firebase dependencies asynchronously and, only when they are available, enables analytics
 * collection and invokes the callback; otherwise it logs the status, and the callback never runs.
 */
using Firebase;
using Firebase.Analytics;
using System;
using UnityEngine;

public static class FirebaseInitializer
{
    public static void Initialize(Action callback)
    {
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            DependencyStatus dependencyStatus = task.Result;

            if (dependencyStatus == DependencyStatus.Available)
            {
                // Reading DefaultInstance creates the default Firebase app before analytics
                // collection is enabled.
                FirebaseApp app = FirebaseApp.DefaultInstance;

                FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

                callback.Invoke();
            }
            else
            {
                Debug.LogError(System.String.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
    }
}
