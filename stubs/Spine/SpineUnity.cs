// Stand-in for spine-unity (Spine.Unity): skeleton components that build their skeleton from the
// placeholder data asset, advance their AnimationState each frame, and a bone follower.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;
        private SkeletonData skeletonData;

        /// <summary>
        /// The quiet argument is ignored and a missing JSON quietly gives null, whereas spine-unity
        /// logs an error unless quiet is set.
        /// </summary>
        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null && skeletonJSON != null)
            {
                skeletonData = SkeletonData.FromJson(skeletonJSON.text);
            }
            return skeletonData;
        }
    }

    public class MeshGenerator
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class SpineAttributeBase : PropertyAttribute
    {
    }

    public class SpineSlot : SpineAttributeBase
    {
    }

    public class SpineBone : SpineAttributeBase
    {
    }

    /// <summary>
    /// Builds the runtime skeleton and animation state from the data asset on first use.
    /// </summary>
    internal sealed class SkeletonInstance
    {
        internal Skeleton skeleton;
        internal AnimationState state;

        internal bool Ensure(SkeletonDataAsset asset, string initialSkinName)
        {
            if (skeleton != null)
            {
                return true;
            }
            var data = asset != null ? asset.GetSkeletonData(false) : null;
            if (data == null)
            {
                return false;
            }
            skeleton = new Skeleton(data);
            if (!string.IsNullOrEmpty(initialSkinName) && data.skins.Contains(initialSkinName))
            {
                skeleton.SetSkin(initialSkinName);
            }
            state = new AnimationState(data);
            return true;
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName = "default";
        internal readonly SkeletonInstance instance = new SkeletonInstance();

        public bool valid => instance.Ensure(skeletonDataAsset, initialSkinName);

        public Skeleton skeleton => valid ? instance.skeleton : null;

        public Skeleton Skeleton => skeleton;

        /// <summary>
        /// The overwrite argument is ignored, so an existing skeleton is never rebuilt, unlike
        /// spine-unity, which rebuilds it when overwrite is true.
        /// </summary>
        public virtual void Initialize(bool overwrite)
        {
            instance.Ensure(skeletonDataAsset, initialSkinName);
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public AnimationState AnimationState => valid ? instance.state : null;

        private void Awake()
        {
            Initialize(false);
        }

        private void Update()
        {
            if (valid)
            {
                // Only the animation state is advanced here; spine-unity also applies it to the
                // skeleton and updates bone world transforms, so bones never move.
                instance.state.Update(Time.deltaTime);
            }
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName = "default";
        private readonly SkeletonInstance instance = new SkeletonInstance();

        private bool Valid => instance.Ensure(skeletonDataAsset, initialSkinName);

        public Skeleton Skeleton => Valid ? instance.skeleton : null;

        public AnimationState AnimationState => Valid ? instance.state : null;

        public void Initialize(bool overwrite)
        {
            instance.Ensure(skeletonDataAsset, initialSkinName);
        }

        private void Awake()
        {
            Initialize(false);
        }

        private void Update()
        {
            if (Valid)
            {
                instance.state.Update(Time.deltaTime);
            }
        }
    }

    public static class SkeletonExtensions
    {
        /// <summary>
        /// The bone's skeleton-space position placed at the skeleton object's transform.
        /// </summary>
        public static Vector3 GetWorldPosition(this Bone bone, Transform spineGameObjectTransform)
        {
            // The skeleton transform's rotation and scale are ignored here, while spine-unity maps
            // the position through TransformPoint.
            return spineGameObjectTransform.position + new Vector3(bone.WorldX, bone.WorldY, 0);
        }
    }

    /// <summary>
    /// Moves its object onto a bone of a SkeletonGraphic each frame, in the canvas's pixel units.
    /// </summary>
    public class BoneFollowerGraphic : MonoBehaviour
    {
        public SkeletonGraphic skeletonGraphic;
        public string boneName;
        private Bone bone;

        public bool SetBone(string name)
        {
            boneName = name;
            bone = skeletonGraphic != null && skeletonGraphic.Skeleton != null ? skeletonGraphic.Skeleton.FindBone(name) : null;
            if (bone == null)
            {
                Debug.LogError("Bone not found: " + name);
                return false;
            }
            return true;
        }

        private void LateUpdate()
        {
            if (bone == null && !string.IsNullOrEmpty(boneName) && skeletonGraphic != null && skeletonGraphic.Skeleton != null)
            {
                bone = skeletonGraphic.Skeleton.FindBone(boneName);
            }
            if (bone == null)
            {
                return;
            }
            var canvas = skeletonGraphic.canvas;
            float scale = canvas != null ? canvas.referencePixelsPerUnit : 100f;
            transform.position = skeletonGraphic.transform.position + new Vector3(bone.WorldX * scale, bone.WorldY * scale, 0);
        }
    }
}
