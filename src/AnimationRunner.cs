/*
 * Drives a Spine skeleton through the state machine in statesFile: playbackMemory holds the
 * current state per track, an event picks a transition on a track, and the target state's
 * animation is played through SpineHandler. When a one-shot animation ends, playbackEndedEvent is
 * raised on its track, so chains of one-shot states advance on their own. Public entry points call
 * Init lazily, because other objects may call in before Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AnimationRunner : MonoBehaviour
{
    /// <summary>
    /// Event raised when a one-shot animation completes, so transitions listening for it advance
    /// automatically.
    /// </summary>
    private static readonly string playbackEndedEvent = "event_playback_ended";

    /// <summary>
    /// Maps a track index to its current state name; looking up a transition on a track that has no
    /// entry throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<int, string> playbackMemory = new Dictionary<int, string>();
    /// <summary>
    /// Maps a state name to the Spine animation actually played for it, filled from
    /// stateToEventOverrideFile.
    /// </summary>
    private readonly Dictionary<string, string> stateToEventOverride = new Dictionary<string, string>();
    public bool playbackDefaultAtStart;
    public TextAsset statesFile;
    public TextAsset stateToEventOverrideFile;
    private SpineHandler spineHandler;
    private AnimationParent animationParent;
    private bool loopingOrNoAnimation = false;
    private bool onlyHasSingleTrack = false;
    private HashSet<string> stateHasAnimation;
    private bool isInited = false;


    private void Start()
    {
        if (!IsInitialized())
        {
            this.Init();
        }
    }

    public bool IsInitialized()
    {
        return this.isInited;
    }

    /// <summary>
    /// SpineHandler is made ready before the completion callback is registered and its animation
    /// names are read; the single-track check decides whether start-up playback covers one track or
    /// all of them.
    /// </summary>
    private void Init()
    {
        this.spineHandler = GetComponent<SpineHandler>();

        if (!spineHandler.IsInitialized())
        {
            spineHandler.Init();
        }
        this.spineHandler.RegisterForCompleteEvent(AnimationCompletedCallback);

        this.animationParent = AnimationLoader.LoadFromTextAsset(statesFile);
        onlyHasSingleTrack = this.animationParent.tracks.Length == 1;
        this.stateHasAnimation = new HashSet<string>(this.spineHandler.FindAllSpineAnimationNames());

        ParseStateToEventOverrideFile(stateToEventOverrideFile);

        if (playbackDefaultAtStart)
        {
            if (onlyHasSingleTrack)
            {
                PlaybackDefaultStateOfDefaultOrFirstTrack();
            }
            else
            {
                PlaybackDefaultForAllTracks();
            }
        }

        this.isInited = true;
    }

    private void Update()
    {
    }

    private void ParseStateToEventOverrideFile(TextAsset textAsset)
    {
        if (textAsset == null)
        {
            return;
        }

        char[] lineEndings = new char[] { '\r', '\n' };
        var lines = textAsset.text.Split(lineEndings, StringSplitOptions.RemoveEmptyEntries);

        foreach (var line in lines)
        {
            // Each line has the form state,animation; double quotes are stripped first, so "a","b"
            // becomes a,b. Only the first two fields are used, and a later line for the same state
            // replaces an earlier one.
            var lineVals = String.Join("", line.Split('"')).Split(',');

            stateToEventOverride[lineVals[0]] = lineVals[1];
        }
    }

    public void PlaybackDefaultStateOfDefaultOrFirstTrack()
    {
        var track = animationParent.GetDefaultTrack();
        if (track == null)
        {
            // Without a track named Default, track 0 is used.
            track = animationParent.tracks[0];
        }

        int trackNumber = animationParent.FindTrackNumberWithName(track.trackName);

        var defaultState = track.FindDefaultState();

        // The state is recorded before playback, so the completion callback finds it as the
        // current state.
        playbackMemory[trackNumber] = defaultState.name;
        PlaybackAnimationState(defaultState, trackNumber);
    }

    public void PlaybackDefaultForAllTracks()
    {
        foreach (var track in animationParent.tracks)
        {
            int trackNumber = animationParent.FindTrackNumberWithName(track.trackName);
            var defaultState = track.FindDefaultState();

            playbackMemory[trackNumber] = defaultState.name;
            PlaybackAnimationState(defaultState, trackNumber);
        }
    }

    public void HandleManualEvent(string eventName)
    {
        if (!IsInitialized())
        {
            Init();
        }

        // This overload always targets track 0.
        var trackNumber = 0;
        // Cleared before the transition; playback sets it again if the new state loops or has no
        // animation.
        this.loopingOrNoAnimation = false;
        StartAnimationTransition(trackNumber, eventName);
    }

    public void HandleManualEvent(string eventName, string trackName)
    {
        if (!IsInitialized())
        {
            Init();
        }

        // An unknown track name yields -1, and indexing the tracks with it throws.
        int trackNumber = animationParent.FindTrackNumberWithName(trackName);

        this.loopingOrNoAnimation = false;
        StartAnimationTransition(trackNumber, eventName);
    }

    public void SetAnimationToRelativePosition(string animationName, string trackName, float relativePosition)
    {
        if (!IsInitialized())
        {
            Init();
        }

        var duration = GetDurationForAnimation(animationName);
        var trackNumber = animationParent.FindTrackNumberWithName(trackName);

        // relativePosition is a fraction of the animation's duration; e.g. 0.5 of a 2-second
        // animation seeks to 1 second.
        spineHandler.SetAnimationToTime(animationName, trackNumber, relativePosition * duration);
    }

    public bool CanHandleManualEvent(string eventName)
    {
        return CanHandleManualEvent(eventName, String.Empty);
    }

    public bool CanHandleManualEvent(string eventName, string trackName)
    {
        if (!IsInitialized())
        {
            Init();
        }

        var trackNumber = 0;

        // An empty track name means track 0.
        if (trackName != String.Empty)
        {
            trackNumber = animationParent.FindTrackNumberWithName(trackName);
        }

        return this.animationParent.tracks[trackNumber].FindSuitableTransition(this.playbackMemory[trackNumber], eventName) != null;
    }

    /// <summary>
    /// Reads track 0 only and does not call Init; the event needs a matching transition from the
    /// current state. The duration is that of the animation played for the target state, which an
    /// override may rename.
    /// </summary>
    public float GetDurationForEvent(string eventName)
    {
        int trackNumber = 0;

        var transition = animationParent.tracks[trackNumber].FindSuitableTransition(playbackMemory[trackNumber], eventName);
        return this.spineHandler.GetDurationOfAnimation(stateToEventOverride.TryGetValue(transition.to, out string animationName) ? animationName : transition.to);
    }

    public float GetDurationForAnimation(string animationName)
    {
        return this.spineHandler.GetDurationOfAnimation(animationName);
    }

    public int GetTrackNumberWithName(string trackName)
    {
        return animationParent.FindTrackNumberWithName(trackName);
    }

    /// <summary>
    /// Looping entries fire at each loop end and only mark the runner as settled. One-shot entries
    /// clear their track and send playbackEndedEvent on that same index, which works because Spine
    /// track indices equal this runner's track numbers.
    /// </summary>
    private void AnimationCompletedCallback(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Loop)
        {
            this.loopingOrNoAnimation = true;
        }
        else
        {
            this.spineHandler.ClearTrack(trackEntry.TrackIndex);

            StartAnimationTransition(trackEntry.TrackIndex, playbackEndedEvent);
        }
    }

    private void StartAnimationTransition(int trackNumber, string eventName)
    {
        var track = animationParent.tracks[trackNumber];
        // An exact match for the current state beats wildcard transitions; with no match the state
        // is kept and a warning is logged.
        var transition = track.FindSuitableTransition(playbackMemory[trackNumber], eventName);

        if (transition != null)
        {
            // Memory moves to the target state even if Spine then turns out to lack its animation.
            playbackMemory[trackNumber] = transition.to;
            var animationState = track.FindState(transition.to);

            this.PlaybackAnimationState(animationState, trackNumber);
        }
        else
        {
            Debug.LogWarning("Could not find in gameobject <color=white> " + this.gameObject.name +" </color> transition for event " + eventName + " when state is " + playbackMemory[trackNumber]);
        }
    }

    private void PlaybackAnimationState(AnimationState animationState, int trackNumber)
    {
        // States marked noAnimation play nothing and count as settled, so no completion event
        // follows.
        if (animationState.noAnimation)
        {
            this.loopingOrNoAnimation = true;
            return;
        }

        var animationName = animationState.name;

        // An override replaces only the Spine animation name; the state name kept in memory stays
        // unchanged.
        if (stateToEventOverride.ContainsKey(animationState.name))
        {
            animationName = stateToEventOverride[animationState.name];
        }

        if (!stateHasAnimation.Contains(animationName))
        {
            Debug.LogWarning($"Trying to play in gameobject <color=white> {this.gameObject.name } </color> animation {animationName} in frame {Time.frameCount} but Spine does not have it!");
            return;
        }

        // Repeating states loop and count as settled at once; one-shot states leave the flag as it
        // was.
        if (animationState.repeat)
        {
            this.spineHandler.PlayAnimationContinously(animationName, trackNumber);
            this.loopingOrNoAnimation = true;
        }
        else
        {
            this.spineHandler.PlayAnimationOnce(animationName, trackNumber);
        }
    }

    public void EnableRendering()
    {
        this.spineHandler.EnableRendering();
    }

    public void DisableRendering()
    {
        this.spineHandler.DisableRendering();
    }

    public bool StateLoopingOrNoAnimation()
    {
        return loopingOrNoAnimation;
    }
}
