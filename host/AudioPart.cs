// The audio of the scenes: AudioPlayback with a collection for the sound effects and one for the
// music, each with its AudioSource routed to a group of one mixer. The mixer has the snapshots of
// CommonAudioSettings and exposes "BoardSFXVolume". Every AudioTags value has a blank clip named
// after it, listed once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public static class AudioPart
{
    public static GameObject Build()
    {
        var root = Scenes.Object("Audio", null, typeof(AudioPlayback));
        var mixer = new AudioMixer("MainMixer",
            new[] { CommonAudioSettings.mergeScreenSnapshot, CommonAudioSettings.mapScreenSnapshot, CommonAudioSettings.mapDialogueSnapshot, CommonAudioSettings.silenceSoundsSnapshot },
            new[] { "BoardSFXVolume" });
        var allTags = Enum.GetValues(typeof(AudioTags)).Cast<AudioTags>().ToList();
        Collection("SoundEffects", root.transform, mixer, allTags.Where(tag => tag != AudioTags.AmbienceGarden));
        Collection("Music", root.transform, mixer, new[] { AudioTags.AmbienceGarden });
        return root;
    }

    private static void Collection(string name, Transform parent, AudioMixer mixer, IEnumerable<AudioTags> tags)
    {
        var go = Scenes.Object(name, parent, typeof(AudioSource), typeof(AudioCollection));
        go.GetComponent<AudioSource>().outputAudioMixerGroup = new AudioMixerGroup { name = name, audioMixer = mixer };
        go.GetComponent<AudioCollection>().collection = tags.Select(tag => new AudioCollection.AudioCollectionEntry
        {
            audioTag = tag,
            audioClip = AudioClip.Create(tag.ToString(), 1, 1, 44100, false),
        }).ToList();
    }
}
