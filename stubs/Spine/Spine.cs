// Stand-in for the Spine runtime (Spine): skeletons read from placeholder skeleton data (bones,
// slots, skins, animations with durations and events) and an AnimationState that plays tracks over
// frames and raises End, Complete and Event as Spine does. There is no art.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Spine
{
    public class AtlasPage
    {
        public string name;
    }

    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }

        public EventData Data { get; }
        public float Time { get; }
    }

    public class Animation
    {
        internal readonly List<Event> events = new List<Event>();

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; }
        public float Duration { get; }
    }

    public class BoneData
    {
        public string name;
        public string parent;
        public float x;
        public float y;
        public float scaleX = 1;
        public float scaleY = 1;
    }

    public class SlotData
    {
        public string name;
        public string bone;
    }

    /// <summary>
    /// Placeholder skeleton data in JSON: "bones" [{name, parent, x, y}], "slots" [{name, bone}],
    /// "skins" [names], "animations" {name: {duration, events: [{time, name}]}}.
    /// </summary>
    public class SkeletonData
    {
        public readonly List<BoneData> bones = new List<BoneData>();
        public readonly List<SlotData> slots = new List<SlotData>();
        public readonly List<string> skins = new List<string>();
        public readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

        public IEnumerable<Animation> Animations => animations.Values;

        public Animation FindAnimation(string animationName)
        {
            // A null name gives null in this stub, where spine-csharp throws
            // ArgumentNullException.
            return animationName != null && animations.TryGetValue(animationName, out var animation) ? animation : null;
        }

        public static SkeletonData FromJson(string json)
        {
            var data = new SkeletonData();
            var root = JObject.Parse(json);
            foreach (var bone in root["bones"] ?? new JArray())
            {
                data.bones.Add(bone.ToObject<BoneData>());
            }
            if (data.bones.Count == 0)
            {
                data.bones.Add(new BoneData { name = "root" });
            }
            foreach (var slot in root["slots"] ?? new JArray())
            {
                data.slots.Add(slot.ToObject<SlotData>());
            }
            data.skins.Add("default");
            foreach (var skin in root["skins"] ?? new JArray())
            {
                if (!data.skins.Contains((string)skin))
                {
                    data.skins.Add((string)skin);
                }
            }
            foreach (var property in ((JObject)root["animations"] ?? new JObject()).Properties())
            {
                var animation = new Animation(property.Name, (float?)property.Value["duration"] ?? 0f);
                foreach (var e in property.Value["events"] ?? new JArray())
                {
                    animation.events.Add(new Event((float?)e["time"] ?? 0f, new EventData((string)e["name"])));
                }
                data.animations[property.Name] = animation;
            }
            return data;
        }
    }

    public class Bone
    {
        internal Bone(BoneData data, Bone parent)
        {
            Data = data;
            Parent = parent;
            SetToSetupPose();
        }

        public BoneData Data { get; }
        public Bone Parent { get; }
        public float X { get; set; }
        public float Y { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        /// <summary>
        /// World position here only sums the parents' X offsets and ignores rotation and scale,
        /// while Spine computes it from full bone transforms in UpdateWorldTransform.
        /// </summary>
        public float WorldX => Parent == null ? X : Parent.WorldX + X;
        public float WorldY => Parent == null ? Y : Parent.WorldY + Y;

        public void SetToSetupPose()
        {
            X = Data.x;
            Y = Data.y;
            ScaleX = Data.scaleX;
            ScaleY = Data.scaleY;
        }
    }

    public class Slot
    {
        internal Slot(SlotData data, Bone bone)
        {
            Data = data;
            Bone = bone;
        }

        public SlotData Data { get; }
        public Bone Bone { get; }
        public float A { get; set; } = 1f;
    }

    public class Skin
    {
        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Skeleton
    {
        private readonly List<Bone> bones = new List<Bone>();
        private readonly List<Slot> slots = new List<Slot>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (var boneData in data.bones)
            {
                var parent = bones.FirstOrDefault(b => b.Data.name == boneData.parent);
                bones.Add(new Bone(boneData, parent));
            }
            foreach (var slotData in data.slots)
            {
                slots.Add(new Slot(slotData, FindBone(slotData.bone) ?? bones[0]));
            }
            Skin = new Skin("default");
        }

        public SkeletonData Data { get; }
        public Skin Skin { get; private set; }
        public float A { get; set; } = 1f;

        public Bone FindBone(string boneName) => bones.FirstOrDefault(b => b.Data.name == boneName);

        public Slot FindSlot(string slotName) => slots.FirstOrDefault(s => s.Data.name == slotName);

        public void SetSkin(string skinName)
        {
            if (!Data.skins.Contains(skinName))
            {
                throw new ArgumentException("Skin not found: " + skinName, nameof(skinName));
            }
            Skin = new Skin(skinName);
        }

        /// <summary>
        /// Only alpha is reset to 1 here, whereas Spine restores each slot's setup color and
        /// attachment.
        /// </summary>
        public void SetSlotsToSetupPose()
        {
            foreach (var slot in slots)
            {
                slot.A = 1f;
            }
        }

        public void SetToSetupPose()
        {
            foreach (var bone in bones)
            {
                bone.SetToSetupPose();
            }
            SetSlotsToSetupPose();
        }
    }

    public class TrackEntry
    {
        internal bool completedOnce;

        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1f;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private readonly Dictionary<int, string> heldPoses = new Dictionary<int, string>();

        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        /// <summary>
        /// Spine's AnimationState is built from an AnimationStateData holding mix times, not from
        /// SkeletonData, and this stub never blends tracks.
        /// </summary>
        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public IEnumerable<TrackEntry> Tracks => tracks.Where(t => t != null);

        /// <summary>
        /// A cleared track leaves the skeleton in its animation's last pose, as in Spine; this
        /// names that animation per track until the track plays again or all tracks are cleared.
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> HeldPoses => heldPoses.OrderBy(p => p.Key);

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var animation = data.FindAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            }
            return SetAnimation(trackIndex, animation, loop);
        }

        private TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            var previous = tracks[trackIndex];
            heldPoses.Remove(trackIndex);
            var entry = new TrackEntry { Animation = animation, TrackIndex = trackIndex, Loop = loop };
            tracks[trackIndex] = entry;
            if (previous != null)
            {
                End?.Invoke(previous);
            }
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            var entry = GetCurrent(trackIndex);
            if (entry == null)
            {
                return;
            }
            tracks[trackIndex] = null;
            heldPoses[trackIndex] = entry.Animation.Name;
            End?.Invoke(entry);
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                ClearTrack(i);
            }
            heldPoses.Clear();
        }

        /// <summary>
        /// Advances every track: events whose time has passed fire, then Complete fires when an
        /// animation reaches its end (each loop for a looping one). Listeners may change tracks.
        /// </summary>
        public void Update(float delta)
        {
            // Event and Complete are raised here inside Update, whereas Spine queues them and
            // raises them when Apply runs.
            foreach (var entry in tracks.ToArray())
            {
                if (entry == null)
                {
                    continue;
                }
                float from = entry.TrackTime;
                entry.TrackTime += delta * entry.TimeScale;
                float to = entry.TrackTime;
                float duration = entry.Animation.Duration;
                if (to <= from && !(duration <= 0 && !entry.completedOnce))
                {
                    continue;
                }
                FireEvents(entry, from, to, duration);
                if (!IsCurrent(entry))
                {
                    continue;
                }
                if (entry.Loop && duration > 0)
                {
                    int loopsBefore = (int)Math.Floor(from / duration);
                    int loopsAfter = (int)Math.Floor(to / duration);
                    for (int i = loopsBefore; i < loopsAfter && IsCurrent(entry); i++)
                    {
                        Complete?.Invoke(entry);
                    }
                }
                else if (!entry.completedOnce && to >= duration)
                {
                    entry.completedOnce = true;
                    Complete?.Invoke(entry);
                }
            }
        }

        private bool IsCurrent(TrackEntry entry) => GetCurrent(entry.TrackIndex) == entry;

        private void FireEvents(TrackEntry entry, float from, float to, float duration)
        {
            foreach (var e in entry.Animation.events)
            {
                bool passed;
                if (entry.Loop && duration > 0)
                {
                    double firstAfter = Math.Floor((from - e.Time) / duration + 1) * duration + e.Time;
                    passed = firstAfter <= to || (from == 0 && e.Time == 0);
                }
                else
                {
                    passed = (e.Time > from || (from == 0 && e.Time == 0)) && e.Time <= to;
                }
                if (passed && IsCurrent(entry))
                {
                    Event?.Invoke(entry, e);
                }
            }
        }
    }
}
