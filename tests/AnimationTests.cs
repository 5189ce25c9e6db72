using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AnimationTests
{
    /// <summary>
    /// Steps 1/30 s per frame until the sum reaches the given time; 0.5 gives about 15 frames, and
    /// float rounding can add one more.
    /// </summary>
    private static void Frames(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30f)
        {
            Engine.RunFrame(1f / 30f);
        }
    }

    /// <summary>
    /// LoadScene only marks the scene pending, so a frame must run before the builder has set
    /// runner.
    /// </summary>
    private static AnimationRunner Runner(string kind)
    {
        AnimationRunner runner = null;
        SceneManager.RegisterScene("AnimationTest", () => runner = Scenes.Animate(Scenes.Ui(kind, null, 0, 0), kind));
        SceneManager.LoadScene("AnimationTest");
        Engine.RunFrame(1f / 30f);
        return runner;
    }

    private static string Playing(AnimationRunner runner, int track = 0)
    {
        // Gives null when nothing plays on that track.
        return runner.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(track)?.Animation.Name;
    }

    [Fact]
    public void AnEventPlaysItsStateAndTheEndOfAOneShotChainsToTheNextState()
    {
        var runner = Runner("GenericPopup");
        var ended = new List<string>();
        runner.GetComponent<SpineHandler>().RegisterForEndEvent(entry => ended.Add(entry.Animation.Name));

        runner.HandleManualEvent(GenericPopupAnimations.appearAnimationName);
        Assert.Equal("Appear", Playing(runner));
        Assert.False(runner.StateLoopingOrNoAnimation());

        // Appear must still be running after about 0.5 s and end before about 0.7 s, when its end
        // is reported and Idle follows.
        Frames(0.5f);
        Assert.Empty(ended);
        Frames(0.2f);
        Assert.Equal(new[] { "Appear" }, ended);
        Assert.Equal("Idle", Playing(runner));
        Assert.True(runner.StateLoopingOrNoAnimation());

        using (var log = new LogCapture())
        {
            // An event with no transition from Idle is logged and leaves the state as it was.
            runner.HandleManualEvent("NoSuchEvent");
            Assert.True(log.Has("transition for event NoSuchEvent when state is Idle"));
        }
        Assert.Equal("Idle", Playing(runner));
    }

    [Fact]
    public void SetAnimationToRelativePositionSeeksWithinTheAnimation()
    {
        var runner = Runner("PopupContent");
        int track = runner.GetTrackNumberWithName("ProgressBar");

        // After the seek to a quarter and half a second of frames, the track time must still read
        // 0.25 to three places.
        runner.SetAnimationToRelativePosition("ProgressBar", "ProgressBar", 0.25f);
        Frames(0.5f);

        var entry = runner.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(track);
        Assert.Equal("ProgressBar", entry.Animation.Name);
        Assert.Equal(0.25f, entry.TrackTime, 3);
    }

    [Fact]
    public void EveryShippedStateFileIsValidAndItsSkeletonHasItsAnimations()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Animations");
        var files = Directory.GetFiles(folder, "*.json");
        Assert.NotEmpty(files);
        foreach (var file in files)
        {
            string kind = Path.GetFileNameWithoutExtension(file);
            var parent = AnimationLoader.LoadFromJson(File.ReadAllText(file));
            // Validate returns an empty collection for a valid file.
            Assert.Empty(parent.Validate());

            var skeleton = Spine.SkeletonData.FromJson(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Skeletons", kind + ".json")));
            // States marked noAnimation need no animation; every other state name must exist in
            // the skeleton data.
            var missing = parent.tracks.SelectMany(t => t.states).Where(s => !s.noAnimation && skeleton.FindAnimation(s.name) == null).Select(s => kind + "/" + s.name);
            Assert.Empty(missing);
        }

        // A track with transitions but no states must be reported.
        var stateless = AnimationLoader.LoadFromJson("{\"tracks\": [{\"trackName\": \"Default\", \"transitions\": [{\"from\": \"A\", \"to\": \"B\", \"onEvent\": \"Go\"}]}]}");
        Assert.Contains("Track without states", stateless.Validate());
    }
}
