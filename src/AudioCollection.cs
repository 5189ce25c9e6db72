/*
 * Builds a tag-to-clip lookup from the Inspector list at Start and serves clips by tag; GetClip
 * can only find clips once Start has filled the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioCollection : MonoBehaviour
{
    [Serializable]
    public class AudioCollectionEntry
    {
        public AudioTags audioTag;
        public AudioClip audioClip;
    };

    public List<AudioCollectionEntry> collection;
    private readonly Dictionary<AudioTags, AudioClip> clips = new Dictionary<AudioTags, AudioClip>();

    private void Start()
    {
        foreach (var entry in collection)
        {
            if (clips.ContainsKey(entry.audioTag))
            {
                Debug.LogError($"Tag: {entry.audioTag} is defined twice in Audio Collection Entry!");
            }

            // A duplicate tag is logged first, then Add throws for it, which ends the loop.
            clips.Add(entry.audioTag, entry.audioClip);
        }
    }

    public AudioClip GetClip(AudioTags audioTag)
    {
        if(!clips.ContainsKey(audioTag))
        {
            Debug.LogError($"Cannot playback {audioTag} since there is NO audioclip for it!");
        }

        // A missing tag is logged, and the indexer then throws.
        return clips[audioTag];
    }
}
