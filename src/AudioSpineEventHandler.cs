/*
 * Turns Spine animation events into sounds played through AudioPlayback.singleton.
 * HandleAudioEvent matches the event name and either plays a fixed tag or hands off to a helper
 * that reads state stored earlier by static setters. The last merged item level picks the merge
 * sound, and the last goal-completion tool picks the hotspot sound. That state is static and
 * shared, so a setter must run before the animation event it is meant to affect. A timed variant
 * steps up through the merge sounds while merges follow each other quickly.
 */
using Spine;

using UnityEngine;

public static class AudioSpineEventHandler {
    /// <summary>
    /// These defaults hold until a setter is called: level 1 and no tool.
    /// </summary>
    static int lastMergeLevel = 1;
    static ItemType lastCompletionTool = ItemType.None;

    static readonly float timeBetweenMerges = 1.5f;
    static float lastMergeSoundPlaybackTime = 0f;

    static readonly int mergeSoundsCount = 6;
    static int index = 0;

    /// <summary>
    /// Returns early with a warning until AudioPlayback has finished Start. Event names with no
    /// matching case are ignored.
    /// </summary>
    public static void HandleAudioEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (AudioPlayback.singleton == null)
        {
            Debug.LogWarning("AudioPlayback not initialized");
            return;
        }

        switch (e.Data.Name)
        {
            case "SfxMerge":
                MergeSoundPlayPerLevel();
                break;
            case "SfxMergeSpawn01.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMergeSpawnAuto);
                break;
            case "SfxUnlock.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxUnlock);
                break;
            case "SfxOpenDoorOld.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxOpenDoorOld);
                break;
            case "SfxTransitionMergeOpen.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxTransitionMergeOpen);
                break;
            case "SfxTransitionMergeClose.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxTransitionMergeClose);
                break;
            case "SfxHotSpotFinishOrdinary.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxHotSpotFinishOrdinary);
                break;
            case "SfxMergeBox01.wav":
                // Box events are batched per frame instead of being played directly.
                AudioPlayback.singleton.PlayBoxMultiDelayBasedOnCallAmounts();
                break;
            case "SfxMergeSpawnAuto.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMergeSpawnAuto);
                break;
            case "SfxMergeSpawnManual.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMergeSpawnManual);
                break;
            case "SfxButtonClick01.wav":
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxButtonClick01);
                break;
            case "SfxHotspotClearMaterial":
                PlayMergeGoalCompletedBasedOnMaterial();
                break;
        }
    }

    public static void SetLastItemMergeLevel(int level)
    {
        lastMergeLevel = level;
    }

    private static void MergeSoundPlayPerLevel()
    {
        // Levels 1 and 2 share SfxMerge01, and a level n from 3 to 9 plays SfxMerge0(n-1), so
        // level 5 gives SfxMerge04. Any other value, including 0 or a negative number, falls to
        // SfxMerge08.
        switch (lastMergeLevel)
        {
            case 1:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge01);
                break;
            case 2:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge01);
                break;
            case 3:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge02);
                break;
            case 4:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge03);
                break;
            case 5:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge04);
                break;
            case 6:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge05);
                break;
            case 7:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge06);
                break;
            case 8:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge07);
                break;
            case 9:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge08);
                break;
            default:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge08);
                break;
        }
    }

    public static void SetLastMergeGoalCompletionTool(ItemType itemType)
    {
        lastCompletionTool = itemType;
    }

    private static void PlayMergeGoalCompletedBasedOnMaterial()
    {
        // ItemType.None, the default, has no entry here, so an event that arrives before
        // SetLastMergeGoalCompletionTool is called logs an error and plays nothing.
        if (ItemToMergeGoalAudio.definitions.ContainsKey(lastCompletionTool))
        {
            AudioPlayback.singleton.PlayOneShot(ItemToMergeGoalAudio.definitions[lastCompletionTool]);
        }
        else
        {
            Debug.LogError($"Missing audio definition for tool: {lastCompletionTool}");
        }
    }

    private static void MergeSoundPlayIncreaseAfterMerges()
    {
        // Real time ignores Time.timeScale, so slowing or pausing the game does not stretch the
        // window.
        float currTime = Time.realtimeSinceStartup;

        // Merges less than timeBetweenMerges (1.5 s) apart step the index up, clamped at
        // mergeSoundsCount - 1, and a longer gap resets it. Example: merges at 0, 1.0 and 2.0 s
        // play SfxMerge01, 02 and 03, and one more at 4.0 s plays SfxMerge01 again.
        if (currTime < lastMergeSoundPlaybackTime + timeBetweenMerges)
        {
            index++;
            if (index >= mergeSoundsCount)
            {
                index = mergeSoundsCount - 1;
            }
        }
        else
        {
            index = 0;
        }

        switch (index)
        {
            case 0:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge01);
                break;
            case 1:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge02);
                break;
            case 2:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge03);
                break;
            case 3:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge04);
                break;
            case 4:
                AudioPlayback.singleton.PlayOneShot(AudioTags.SfxMerge05);
                break;
        }

        // Stored on every call, so the chain goes on as long as each gap stays under 1.5 s,
        // however long the whole run lasts.
        lastMergeSoundPlaybackTime = currTime;
    }
}
