/*
 * Checks that AnalyticsWrapper holds design events until its private static analyticsReady flag
 * turns true, then sends the held ones in their call order ahead of later events, and that an
 * unparsable animation state file is reported as a critical error event. Both tests read what the
 * code prints through ConsoleCapture.
 */
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    /// <summary>
    /// Handle on the private static flag, so the test can reset it and poll it.
    /// </summary>
    private static readonly FieldInfo ready = typeof(AnalyticsWrapper).GetField("analyticsReady", BindingFlags.NonPublic | BindingFlags.Static);

    [Fact]
    public void EventsWaitForFirebaseAndThenGoOutInOrderBeforeLaterOnes()
    {
        // The flag is static and outlives earlier tests in the same process, so it is cleared to
        // start from the waiting state.
        ready.SetValue(null, false);
        using (var output = new ConsoleCapture())
        {
            AnalyticsWrapper.InitializeAnalytics();
            AnalyticsWrapper.NewDesignEvent("first");
            AnalyticsWrapper.NewDesignEvent("second");
            Assert.DoesNotContain("design event first", output.Text);

            // One frame lets initialization proceed; the flag may turn true only after the frame
            // returns, so it is polled every 10 ms for up to 5 seconds.
            Engine.RunFrame(1f / 30f);
            var clock = Stopwatch.StartNew();
            while (!(bool)ready.GetValue(null) && clock.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(10);
            }
            AnalyticsWrapper.NewDesignEvent("third");

            string text = output.Text;
            int first = text.IndexOf("GameAnalytics: design event first");
            int second = text.IndexOf("GameAnalytics: design event second");
            int third = text.IndexOf("GameAnalytics: design event third");
            // IndexOf gives -1 for a missing line, so this passes only if all three design events
            // are printed and in call order, and after the Firebase line when that line is
            // present.
            Assert.True(first > text.IndexOf("Firebase: dependencies Available") && second > first && third > second);
            Assert.Contains("Unity Analytics: custom event second", text);
            Assert.Contains("Firebase Analytics: event second", text);
        }
    }

    [Fact]
    public void AStateFileThatDoesNotParseIsReportedAsACriticalError()
    {
        using (var output = new ConsoleCapture())
        {
            // An empty text is no JSON state file, so the loader must give null and report the
            // failure.
            Assert.Null(AnimationLoader.LoadFromTextAsset(new TextAsset("")));
            Assert.Contains("GameAnalytics: error event Critical: Could not load file", output.Text);
        }
    }
}
