/*
 * The game's wrapper around Spine. It plays, seeks and clears animations, changes skins and turns
 * drawing on and off, on whichever Spine component its object has: a SkeletonAnimation in the
 * world or a SkeletonGraphic in the UI, whose sound events it hands to AudioSpineEventHandler.
 * Callers may use it before its Start, so Init runs lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;

public class SpineHandler : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;
    private SkeletonGraphic skeletonGraphic;
    private Spine.AnimationState animationState;
    private Skeleton skeleton;
    private bool isInitialized = false;

    public bool IsInitialized()
    {
        return isInitialized;
    }

    public void Init()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonGraphic = GetComponent<SkeletonGraphic>();

        if (skeletonAnimation != null)
        {
            animationState = skeletonAnimation.AnimationState;
            skeleton = skeletonAnimation.skeleton;
        }
        else if (skeletonGraphic != null)
        {
            animationState = skeletonGraphic.AnimationState;
            skeleton = skeletonGraphic.Skeleton;
        }
        else
        {
            Debug.LogError($"SpineHandler in {name} has neither SkeletonAnimation nor SkeletonGraphic");
        }

        // Sound events in any animation play through the audio handler, which ignores other events.
        if (animationState != null)
        {
            animationState.Event += AudioSpineEventHandler.HandleAudioEvent;
        }

        isInitialized = true;
    }

    private Spine.AnimationState State()
    {
        if (!isInitialized)
        {
            Init();
        }

        return animationState;
    }

    private Skeleton GetSkeleton()
    {
        if (!isInitialized)
        {
            Init();
        }

        return skeleton;
    }

    public void RegisterForCompleteEvent(Spine.AnimationState.TrackEntryDelegate callback)
    {
        State().Complete += callback;
    }

    public void RegisterForEndEvent(Spine.AnimationState.TrackEntryDelegate callback)
    {
        State().End += callback;
    }

    public IEnumerable<string> FindAllSpineAnimationNames()
    {
        return GetSkeleton().Data.Animations.Select(animation => animation.Name);
    }

    /// <summary>
    /// Seconds; 0 for an animation the skeleton does not have.
    /// </summary>
    public float GetDurationOfAnimation(string animationName)
    {
        return GetSkeleton().Data.FindAnimation(animationName)?.Duration ?? 0f;
    }

    /// <summary>
    /// Shows the animation held at the given time, for example a progress bar's fill.
    /// </summary>
    public void SetAnimationToTime(string animationName, int trackNumber, float time)
    {
        var entry = State().SetAnimation(trackNumber, animationName, false);
        entry.TrackTime = time;
        entry.TimeScale = 0f;
    }

    public void ClearTrack(int trackIndex)
    {
        State().ClearTrack(trackIndex);
    }

    public void PlayAnimationContinously(string animationName, int trackNumber)
    {
        State().SetAnimation(trackNumber, animationName, true);
    }

    public void PlayAnimationOnce(string animationName, int trackNumber = 0)
    {
        State().SetAnimation(trackNumber, animationName, false);
    }

    /// <summary>
    /// Starts the animation at its last frame, so it completes on the next frame.
    /// </summary>
    public void FastTrackAnimationToTheEnd(string animationName)
    {
        var entry = State().SetAnimation(0, animationName, false);
        entry.TrackTime = entry.Animation.Duration;
    }

    public void EnableRendering()
    {
        SetRendering(true);
    }

    public void DisableRendering()
    {
        SetRendering(false);
    }

    private void SetRendering(bool rendering)
    {
        if (!isInitialized)
        {
            Init();
        }

        if (skeletonAnimation != null)
        {
            var meshRenderer = GetComponent<MeshRenderer>();
            if (meshRenderer != null)
            {
                meshRenderer.enabled = rendering;
            }
        }
        else if (skeletonGraphic != null)
        {
            skeletonGraphic.canvasRenderer.cull = !rendering;
        }
    }

    public void ChangeSkin(string skinName)
    {
        GetSkeleton().SetSkin(skinName);
        skeleton.SetSlotsToSetupPose();
    }

    /// <summary>
    /// Stops every track and returns the skeleton to its setup pose.
    /// </summary>
    public void SetEmptyAnimations()
    {
        State().ClearTracks();
        skeleton.SetToSetupPose();
    }
}
