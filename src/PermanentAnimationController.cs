/*
 * Restores and records animations that must persist between sessions through
 * PlayerDataManager.progressState. At Start it sets the static singleton and replays each stored
 * (object, track, animation) entry by playing the animation once on the named object's track,
 * outside the state machine. PlayTriggerAnimation runs an event on a runner and stores the given
 * playback state for the next load.
 */
using UnityEngine;

public class PermanentAnimationController : MonoBehaviour
{
    public static PermanentAnimationController singleton;

    // Start is called before the first frame update
    void Start()
    {
        singleton = this;
        LoadStatesFromProgress();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Play animation that will be stored and loaded from SPHs.
    /// </summary>
    /// <param name="triggerAnimation">item1: GameObject item2: track name item3: event name item4: playback state</param>
    public void PlayTriggerAnimation((string, string, string, string) triggerAnimation)
    {
        // Objects are found by name, so names must be unique; the null check covers a missing or
        // inactive object as well as a missing AnimationRunner.
        var animationRunner = GameObject.Find(triggerAnimation.Item1)?.GetComponent<AnimationRunner>();
        if (animationRunner != null)
        {
            animationRunner.HandleManualEvent(triggerAnimation.Item3, triggerAnimation.Item2);
        }
        else
        {
            Debug.LogError("Trying to trigger an animation. GameObject " + triggerAnimation.Item1 + " does not have an AnimationRunner. Are there multiple objects with the same name?");
        }

        // The stored state is written even when no runner was found.
        PlayerDataManager.progressState.UpdateStoredAnimationState(triggerAnimation.Item1, triggerAnimation.Item2, triggerAnimation.Item4);
    }
 
    private void LoadStatesFromProgress()
    {
        var states = PlayerDataManager.progressState.GetStoredAnimationStates();
        foreach(var state in states)
        {
            var obj = GameObject.Find(state.Item1);
            // An object missing or inactive at start is skipped, and the rest are still replayed.
            if (obj == null)
            {
                continue;
            }
            var trackNumber = obj.GetComponent<AnimationRunner>().GetTrackNumberWithName(state.Item2);
            // The animation goes straight through SpineHandler, so the runner's playbackMemory is
            // not updated.
            obj.GetComponent<SpineHandler>().PlayAnimationOnce(state.Item3, trackNumber);
        }
    }

    [ContextMenu("Print current states")]
    void PrintCurrentStates()
    {
        CLog.Log("- States of permanent animation states");

        var states = PlayerDataManager.progressState.GetStoredAnimationStates();
        foreach (var state in states)
        {
            CLog.Log("-- GameObject: " + state.Item1 + " Track name: " + state.Item2 +" Animation: " + state.Item3);
        }
    }
}
