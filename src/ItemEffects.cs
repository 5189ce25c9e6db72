using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// isFront, doesMovement and needsStop are fixed per effect; needsStop marks looping effects that
/// must be stopped explicitly.
/// </summary>
public class ItemEffectDefinition {
    public readonly string effectTag;
    public readonly bool isFront;
    public readonly bool doesMovement;
    public readonly bool needsStop;

    public ItemEffectDefinition(string tag, bool front, bool moves, bool manualStopNeeded) {
        effectTag = tag;
        isFront = front;
        doesMovement = moves;
        needsStop = manualStopNeeded;
    }
}

/// <summary>
/// Every ItemEffect that can reach ItemEffectsFollower.Add must appear here, or the lookups there
/// throw.
/// </summary>
public static class ItemEffectDefinitions {
    public static readonly Dictionary<ItemEffect, ItemEffectDefinition> effects =
        new Dictionary<ItemEffect, ItemEffectDefinition> {
            { ItemEffect.AutoSpawn, new ItemEffectDefinition(ItemEffectTags.itemEffectAutoSpawn, false, false, false) },
            { ItemEffect.AutoSpawned, new ItemEffectDefinition(ItemEffectTags.itemEffectAutoSpawned, false, true, false) },
            { ItemEffect.ManualSpawn, new ItemEffectDefinition(ItemEffectTags.itemEffectManualSpawn, false, false, false) },
            { ItemEffect.ManualSpawned, new ItemEffectDefinition(ItemEffectTags.itemEffectManualSpawned, false, true, false) },
            { ItemEffect.MergeCombine, new ItemEffectDefinition(ItemEffectTags.itemEffectMergeCombine, false, false, false) },
            { ItemEffect.MergeAppear, new ItemEffectDefinition(ItemEffectTags.itemEffectMergeAppear, false, false, false) },
            { ItemEffect.MergeOut, new ItemEffectDefinition(ItemEffectTags.itemEffectMergeOut, false, false, false) },
            { ItemEffect.MergeHint, new ItemEffectDefinition(ItemEffectTags.itemEffectMergeHint, false, false, true) },
            { ItemEffect.Select, new ItemEffectDefinition(ItemEffectTags.itemEffectSelect, false, false, false) },
            { ItemEffect.Sell, new ItemEffectDefinition(ItemEffectTags.itemEffectSell, false, false, false) },
            { ItemEffect.TapHint, new ItemEffectDefinition(ItemEffectTags.itemEffectTapHint, true, false, true) },
            { ItemEffect.TapHintWithText, new ItemEffectDefinition(ItemEffectTags.itemEffectTapHintWithText, true, false, true) },
            { ItemEffect.TransformOut, new ItemEffectDefinition(ItemEffectTags.itemEffectTransformOut, false, false, false) },
            { ItemEffect.TransformAppear, new ItemEffectDefinition(ItemEffectTags.itemEffectTransformAppear, false, false, false) },
            { ItemEffect.MergeGoalItem, new ItemEffectDefinition(ItemEffectTags.itemEffectMergeGoalItem, false, false, true) },
            { ItemEffect.ChestCanBeOpened, new ItemEffectDefinition(ItemEffectTags.itemEffectChestCanBeOpened, true, false, true) },
            { ItemEffect.OpeningChest, new ItemEffectDefinition(ItemEffectTags.itemEffectOpeningChest, true, false, true) },
            { ItemEffect.ChestCanBeLooted, new ItemEffectDefinition(ItemEffectTags.itemEffectChestCanBeLooted, false, false, true) }
        };
}

/// <summary>
/// Drives the item's RectTransform from the ItemRoot bone of each active effect; SetItemTransform
/// must be called before LateUpdate runs with any bone present.
/// </summary>
public class ItemEffectsFollower : MonoBehaviour {
    private static readonly string boneNameToFollow = "ItemRoot";

    private readonly Dictionary<ItemEffect, Bone> bones = new Dictionary<ItemEffect, Bone>(5);

    private Transform itemTransform;
    private float canvasScale;

    private void Start() {
    }

    /// <summary>
    /// LateUpdate runs after the effect animations advance in Update, so the bones' values are
    /// current for this frame.
    /// </summary>
    private void LateUpdate() {
        AdjustLocalTransform();
    }

    public void SetItemTransform(Transform transform) {
        itemTransform = transform;
    }

    /// <summary> Add a bone that this item needs to follow. </summary>
    /// <param name="follow">The effect (spine graphic object) we are trying to attach to this item.</param>
    public void Add(SkeletonGraphic follow, ItemEffect effect) {
        // Throws KeyNotFoundException if the effect has no entry in ItemEffectDefinitions.effects.
        var definition = ItemEffectDefinitions.effects[effect];

        var boneToFollow = follow.Skeleton.FindBone(boneNameToFollow);

        // Adding the same effect again replaces its bone, so each effect is followed at most once.
        bones[effect] = boneToFollow;

        // If the item's movement matters, we need something else before we can use it
        if (definition.doesMovement) {
            // Because effects are mostly UI, and the unit of the spine map is different in UI, we have to convert
            // the scale of the Bone coordinate to the coordinate in the UI space
            var canvas = follow.canvas;

            // If the canvas is not found directly in the effect, it should be attached to the parent
            if (canvas == null) {
                canvas = follow.GetComponentInParent<Canvas>();
            }

            // One shared canvasScale is kept and overwritten by the latest moving effect added.
            canvasScale = canvas.referencePixelsPerUnit;
        }
    }

    public void Remove(ItemEffect effect) {
        bones.Remove(effect);
    }

    public bool Contains(ItemEffect effect) {
        return bones.ContainsKey(effect);
    }

    public int GetActiveEffectsCount() {
        return bones.Count;
    }

    /// <summary>
    /// Resets the item to unit scale at its origin and drops every followed bone.
    /// </summary>
    public void StopAllFollowings() {
        var effectTarget = itemTransform as RectTransform;
        effectTarget.localScale = Vector3.one;
        effectTarget.localPosition = Vector3.zero;
        bones.Clear();
    }

    /// <summary> Update the local transform scale and position base on the target bone the effect is following </summary>
    private void AdjustLocalTransform() {
        // if there is no bone to follow, no need to change item transform
        if (bones.Count > 0) {
            var scaleX = 1f;
            var scaleY = 1f;
            var scaleZ = 1f; // Scale Z will be kept in 1

            var refX = 0f;
            var refY = 0f;
            var refXYcount = 0;

            // Scale multiplies across every followed bone, so two effects each at 0.5 give 0.25;
            // every effect contributes to scale even when it doesn't move the item.
            foreach (var pair in bones) {
                var currentBone = pair.Value;

                scaleX *= currentBone.ScaleX;
                scaleY *= currentBone.ScaleY;

                var tag = pair.Key;
                // Each animation represents different importance to the item state
                if (ItemEffectDefinitions.effects[tag].doesMovement) {
                    refX += currentBone.WorldX;
                    refY += currentBone.WorldY;
                    refXYcount++;
                }
            }

            var effectTarget = itemTransform as RectTransform;
            effectTarget.localScale = new Vector3(scaleX, scaleY, scaleZ);

            // With no moving effect active, localPosition is left as is rather than reset to zero.
            if (refXYcount > 0) {
                refX /= refXYcount;
                refY /= refXYcount;
                // Bone world units are multiplied by the canvas reference pixels per unit to land
                // in UI local space; canvasScale is only set by Add for moving effects.
                effectTarget.localPosition = new Vector3(refX * canvasScale, refY * canvasScale, 0f);
            }
        }
    }

}
