/*
 * Plays the game's tagged sounds and drives its audio mixer. At Start it pairs each child
 * AudioCollection with the AudioSource on the same object. It then indexes every collection entry
 * by its AudioTags value into a clip-and-source table and a mixer table, and only after that
 * publishes itself as the static singleton. Sound effects and the looping garden ambience are
 * gated on the player's settings through PlayerDataManager. Every snapshot fade goes through the
 * mixer behind SfxMerge01, and merge-box sounds are batched per frame by a coroutine, so several
 * calls in one frame play a single clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioPlayback : MonoBehaviour
{
    /// <summary>
    /// Set only at the end of Start, after both tables are built, so it stays null until then;
    /// AudioSpineEventHandler checks for that.
    /// </summary>
    public static AudioPlayback singleton;

    /// <summary>
    /// Parallel arrays: audioSources[i] is the AudioSource on the same object as collections[i],
    /// and both build methods rely on that shared index.
    /// </summary>
    private AudioCollection[] collections;
    private AudioSource[] audioSources;

    private List<AudioTags> allAudioTags;

    /// <summary>
    /// The first definition of a tag wins and later duplicates are logged and skipped. Looking up a
    /// tag that is not here throws KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<AudioTags, (AudioClip clip, AudioSource source)> tagsClipsAndSources =
        new Dictionary<AudioTags, (AudioClip clip, AudioSource source)>();
    private readonly Dictionary<AudioTags, AudioMixer> tagsToMixer = new Dictionary<AudioTags, AudioMixer>();

    private void Start()
    {
        collections = GetComponentsInChildren<AudioCollection>();
        audioSources = new AudioSource[collections.Length];

        for (int i = 0; i < collections.Length; i++)
        {
            audioSources[i] = collections[i].GetComponent<AudioSource>();
        }

        BuildTagToClipAndSourceDictionary();
        BuildTagToMixerDictionary();
        allAudioTags = new List<AudioTags>(tagsClipsAndSources.Keys);

        singleton = this;
    }

    public bool GetSoundEffectsOn()
    {
        return PlayerDataManager.gameSettings.GetSoundEffectsOn();
    }

    public void SetSoundEffectsOn(bool soundEffectsOn)
    {
        PlayerDataManager.gameSettings.SetSoundEffectsOn(soundEffectsOn);
    }

    public bool GetMusicOn()
    {
        return PlayerDataManager.gameSettings.GetMusicOn();
    }

    public void SetMusicOn(bool musicOn)
    {
        PlayerDataManager.gameSettings.SetMusicOn(musicOn);

        // The setting is written first and then read back to choose between stopping and starting
        // the ambience source, so AmbienceGarden must be registered.
        if (!GetMusicOn())
        {
            tagsClipsAndSources[AudioTags.AmbienceGarden].source.Stop();
        }
        else
        {
            tagsClipsAndSources[AudioTags.AmbienceGarden].source.Play();
        }
    }

    public void SetMixerSetting(AudioTags audioTag, string paramName, float paramValue)
    {
        // Tags whose source had no mixer never enter tagsToMixer, so the indexer throws for them.
        AudioMixer mixer = tagsToMixer[audioTag];
        mixer.SetFloat(paramName, paramValue);
     }

    public void PlayOneShot(AudioTags audioTag)
    {
        // The lookup sits inside this check, so with effects off an unregistered tag is not looked
        // up.
        if (GetSoundEffectsOn())
        {
            var theClipAndSource = tagsClipsAndSources[audioTag];
            theClipAndSource.source.PlayOneShot(theClipAndSource.clip);
        }
    }

    public void PlayGardenAmbienceForeverLooping()
    {
        var (clip, source) = tagsClipsAndSources[AudioTags.AmbienceGarden];

        // Loop and clip are set only when not already set, so a clip assigned on the source itself
        // is kept over the tagged one.
        if (!source.loop)
        {
            source.loop = true;
        }

        if (source.clip == null)
        {
            source.clip = clip;
        }

        // AudioSource.Play restarts a playing source, so calling this again while music is on
        // starts the ambience from the beginning.
        if (GetMusicOn()) {
            source.Play();
        }
    }

    /// <summary>
    /// Counts box calls since the last flush; the flag marks that a flush coroutine is already
    /// pending.
    /// </summary>
    private int boxCalls;
    private bool boxCallInited;

    public void PlayBoxMultiDelayBasedOnCallAmounts()
    {
        boxCalls++;

        // Only the first call in a batch starts the coroutine; later calls in the same frame only
        // add to boxCalls.
        if (!boxCallInited) {
            StartCoroutine(PlayBoxAudioDelayed());
            boxCallInited = true;
    }
    }

    private IEnumerator PlayBoxAudioDelayed() {

        // Waits one frame so that every box call of the current frame is counted first. Example:
        // three calls in one frame leave boxCalls at 3 and play one SfxMergeBoxMulti01, while four
        // or more play SfxMergeBoxMulti02.
        yield return null;

        switch (boxCalls)
        {
            case 1:
                PlayOneShot(AudioTags.SfxMergeBox01);
                boxCalls = 0;
            break;

            case 2:
                PlayOneShot(AudioTags.SfxMergeBoxMulti01);
                boxCalls = 0;
                break;

            case 3:
                PlayOneShot(AudioTags.SfxMergeBoxMulti01);
                boxCalls = 0;
                break;

            default: 
                PlayOneShot(AudioTags.SfxMergeBoxMulti02);
                boxCalls = 0;
                break;
        }

        // Cleared last, so the next call starts a fresh batch.
        boxCallInited = false;
    }

    public void GoFromMapToSilentAndBack() {
        // Cuts to silence at once (transition time 0), then after two frames fades to the map
        // snapshot over mergeBoardTransitionTime.
        FadeToSnapshot(CommonAudioSettings.silenceSoundsSnapshot, CommonAudioSettings.instantTransitionTime);

        StartCoroutine(TransitionToMapScreenAfterTwoFrameWait());
    }

    private IEnumerator TransitionToMapScreenAfterTwoFrameWait()
    {
        yield return null;
        yield return null;

        FadeToSnapshot(CommonAudioSettings.mapScreenSnapshot, CommonAudioSettings.mergeBoardTransitionTime);
    }

    private void FadeToSnapshot(string snapshot, float fadeTime)
    {
        // Every snapshot is looked up on the mixer of SfxMerge01, so all snapshot names must exist
        // on that mixer.
        AudioMixer mixer = tagsToMixer[AudioTags.SfxMerge01];

        AudioMixerSnapshot snapShot = mixer.FindSnapshot(snapshot);
        // A single snapshot with weight 1 blends fully to it over fadeTime seconds.
        mixer.TransitionToSnapshots(new[] { snapShot }, new[] { 1f }, fadeTime);
    }

    public void GoToMergeBoardSnapshot()
    {
        FadeToSnapshot(CommonAudioSettings.mergeScreenSnapshot, CommonAudioSettings.mergeBoardTransitionTime);
    }

    public void GoBackFromMergeBoardSnapshot()
    {
        FadeToSnapshot(CommonAudioSettings.mapScreenSnapshot, CommonAudioSettings.mergeBoardTransitionTime);
    }

    public void GoToDialogueSnapshot()
    {
        FadeToSnapshot(CommonAudioSettings.mapDialogueSnapshot, CommonAudioSettings.dialogueTransitionTime);
    }

    public void GoBackFromDialogueSnapshot()
    {
        FadeToSnapshot(CommonAudioSettings.mapScreenSnapshot, CommonAudioSettings.dialogueTransitionTime);
    }

    public List<AudioTags> GetAllAudioTagsListed()
    {
        // Returns the list instance built at Start, not a copy.
        return allAudioTags;
    }

    private void BuildTagToClipAndSourceDictionary()
    {
        for (int j = 0; j < collections.Length; j++)
        {
            foreach (AudioCollection.AudioCollectionEntry entry in collections[j].collection)
            {
                if (tagsClipsAndSources.ContainsKey(entry.audioTag))
                {
                    CLog.Error($"Audio tag: {entry.audioTag} is defined in multiple places!");
                    continue;
                }

                tagsClipsAndSources.Add(entry.audioTag, (entry.audioClip, audioSources[j]));
            }
        }
    }

    private void BuildTagToMixerDictionary()
    {
        for (int j = 0; j < collections.Length; j++)
        {
            foreach (AudioCollection.AudioCollectionEntry entry in collections[j].collection)
            {
                // A missing mixer is reported once for each entry of that collection, and none of
                // those tags enter tagsToMixer.
                if (audioSources[j].outputAudioMixerGroup == null ||
                    audioSources[j].outputAudioMixerGroup.audioMixer == null)
                {
                    CLog.Error($"Audio tag: {entry.audioTag} is missing the Mixer!");
                    continue;
                }

                // Like the clip table, keeps the first mixer of a duplicated tag.
                tagsToMixer.TryAdd(entry.audioTag, audioSources[j].outputAudioMixerGroup.audioMixer);
            }
        }
    }
}
