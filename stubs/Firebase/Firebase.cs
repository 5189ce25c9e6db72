// Stand-in for the Firebase SDK (Firebase, Firebase.Analytics): the dependency check answers
// Available on the next frame and each analytics call prints one line; nothing is sent.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    public sealed class FirebaseApp
    {
        private static FirebaseApp defaultInstance;

        public static FirebaseApp DefaultInstance => defaultInstance ??= new FirebaseApp();

        /// <summary>
        /// Always resolves to Available one frame later, while Firebase's real check can report
        /// other DependencyStatus values.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            var answer = new TaskCompletionSource<DependencyStatus>();
            Action reply = null;
            reply = () =>
            {
                Engine.frameUpdate -= reply;
                Console.WriteLine("Firebase: dependencies " + DependencyStatus.Available);
                answer.SetResult(DependencyStatus.Available);
            };
            Engine.frameUpdate += reply;
            return answer.Task;
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            Console.WriteLine("Firebase Analytics: collection " + (enabled ? "enabled" : "disabled"));
        }

        public static void LogEvent(string name)
        {
            Console.WriteLine("Firebase Analytics: event " + name);
        }
    }
}
