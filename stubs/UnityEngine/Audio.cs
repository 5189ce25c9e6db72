// Stand-in for Unity's audio (AudioClip, AudioSource, UnityEngine.Audio mixer): there is no sound
// device, so each play, stop and snapshot change prints one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Only the name is kept. Unity's AudioClip.Create also sizes the clip from the length,
        /// channels and frequency, which are ignored here.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public void Play()
        {
            Console.WriteLine($"Audio: play {clip?.name}{(loop ? " (looping)" : "")}");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine($"Audio: play one shot {oneShot?.name}");
        }

        public void Stop()
        {
            Console.WriteLine($"Audio: stop {clip?.name}");
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; internal set; }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }

    public class AudioMixer : Object
    {
        private readonly List<AudioMixerSnapshot> snapshots = new List<AudioMixerSnapshot>();
        private readonly Dictionary<string, float> exposedParameters = new Dictionary<string, float>();

        public AudioMixer(string name, IEnumerable<string> snapshotNames, IEnumerable<string> exposedParameterNames)
        {
            this.name = name;
            snapshots.AddRange(snapshotNames.Select(n => new AudioMixerSnapshot { name = n, audioMixer = this }));
            foreach (var parameter in exposedParameterNames)
            {
                exposedParameters[parameter] = 0f;
            }
        }

        public AudioMixerSnapshot FindSnapshot(string name)
        {
            return snapshots.FirstOrDefault(s => s.name == name);
        }

        /// <summary>
        /// False when the mixer does not expose the parameter, as in Unity.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            if (!exposedParameters.ContainsKey(name))
            {
                return false;
            }
            exposedParameters[name] = value;
            Console.WriteLine($"Audio: mixer {this.name} {name} = {value} dB");
            return true;
        }

        /// <summary>
        /// Nothing is blended and the weights are unused. Unity mixes the weighted snapshots over
        /// timeToReach seconds.
        /// </summary>
        public void TransitionToSnapshots(AudioMixerSnapshot[] snapshots, float[] weights, float timeToReach)
        {
            Console.WriteLine($"Audio: mixer {name} to snapshot {string.Join(", ", snapshots.Select(s => s?.name))} in {timeToReach} s");
        }
    }
}
