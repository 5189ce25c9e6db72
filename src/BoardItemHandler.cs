/*
 * One board item's view, on a pooled "ItemRoot" object. It takes the item's visual from the pool of
 * the item's pool tag (fog while hidden) and sets its skin to the item's level. Effects are pooled
 * Spine objects named by their effect tag; the ItemEffectsFollower moves and scales the visual by
 * each effect's ItemRoot bone. One-shot effects go back to their pool when their animation ends;
 * looping ones (hints, chest states, merge-goal mark) run until stopped.
 */
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;

public class BoardItemHandler : MonoBehaviour
{
    private readonly Dictionary<ItemEffect, GameObject> activeEffects = new Dictionary<ItemEffect, GameObject>();
    private GameObject visual;
    private string visualPoolTag;
    private ItemEffectsFollower follower;
    private (ItemType type, ItemVisibility visibility)? transformTarget;

    private ItemEffectsFollower Follower()
    {
        if (follower == null)
        {
            follower = GetComponent<ItemEffectsFollower>() ?? gameObject.AddComponent<ItemEffectsFollower>();
        }
        return follower;
    }

    /// <summary>
    /// Shows an item: hidden items show fog, partially visible items and items in a bubble a faded
    /// visual.
    /// </summary>
    public void CreateItem(ItemType type, ItemVisibility visibility, bool isInBubble)
    {
        Dismantle();

        var definition = ItemDefinitions.Get(type);
        visualPoolTag = visibility == ItemVisibility.Hidden ? ItemTags.fog : definition.poolTag;
        visual = GameObjectPoolManager.singleton.GetFromPool(visualPoolTag);
        visual.transform.SetParent(transform);
        visual.transform.localPosition = Vector3.zero;
        visual.transform.localScale = Vector3.one;

        var spineHandler = visual.GetComponent<SpineHandler>();
        if (visibility != ItemVisibility.Hidden)
        {
            spineHandler.ChangeSkin(definition.skinName);
        }
        Skeleton(visual).A = visibility == ItemVisibility.PartiallyVisible || isInBubble ? 0.5f : 1f;
        Follower().SetItemTransform(visual.transform);
    }

    private static Spine.Skeleton Skeleton(GameObject go)
    {
        return go.GetComponent<SkeletonGraphic>().Skeleton;
    }

    /// <summary>
    /// Returns the visual, at full alpha for its next user, and every effect to their pools; the
    /// item root itself stays.
    /// </summary>
    public void Dismantle()
    {
        foreach (var effect in activeEffects.Keys.ToList())
        {
            StopEffect(effect);
        }
        transformTarget = null;

        if (visual != null)
        {
            Follower().StopAllFollowings();
            Skeleton(visual).A = 1f;
            GameObjectPoolManager.singleton.ReturnToPool(visualPoolTag, visual);
            visual = null;
        }
    }

    public void UseRandomSkin()
    {
        if (visual == null)
        {
            return;
        }

        var skins = Skeleton(visual).Data.skins.Where(skin => skin != "default").ToList();
        visual.GetComponent<SpineHandler>().ChangeSkin(skins[UnityEngine.Random.Range(0, skins.Count)]);
    }

    /// <summary>
    /// Items that an effect is moving draw over the others.
    /// </summary>
    public BoardDrawOrder GetBoardDrawOrder()
    {
        bool moving = activeEffects.Keys.Any(effect => ItemEffectDefinitions.effects[effect].doesMovement);
        bool dragged = GetComponent<Draggable>()?.IsDragging() ?? false;
        return moving || dragged ? BoardDrawOrder.DrawOver : BoardDrawOrder.Normal;
    }

    #region Effects

    private void PlayEffect(ItemEffect effect)
    {
        if (visual == null)
        {
            return;
        }
        if (activeEffects.ContainsKey(effect))
        {
            StopEffect(effect);
        }

        var definition = ItemEffectDefinitions.effects[effect];
        var effectObject = GameObjectPoolManager.singleton.GetFromPool(definition.effectTag);
        effectObject.transform.SetParent(transform);
        effectObject.transform.localPosition = Vector3.zero;
        effectObject.transform.localScale = Vector3.one;
        if (definition.isFront)
        {
            effectObject.transform.SetAsLastSibling();
        }
        else
        {
            effectObject.transform.SetAsFirstSibling();
        }

        var spineHandler = effectObject.GetComponent<SpineHandler>();
        if (definition.needsStop)
        {
            spineHandler.PlayAnimationContinously(definition.effectTag, 0);
        }
        else
        {
            spineHandler.PlayAnimationOnce(definition.effectTag, 0);
        }

        Follower().Add(effectObject.GetComponent<SkeletonGraphic>(), effect);
        activeEffects[effect] = effectObject;
    }

    private void StopEffect(ItemEffect effect)
    {
        if (!activeEffects.TryGetValue(effect, out var effectObject))
        {
            return;
        }

        activeEffects.Remove(effect);
        Follower().Remove(effect);
        effectObject.GetComponent<SpineHandler>().ClearTrack(0);
        GameObjectPoolManager.singleton.ReturnToPool(ItemEffectDefinitions.effects[effect].effectTag, effectObject);
        if (Follower().GetActiveEffectsCount() == 0 && visual != null)
        {
            Follower().StopAllFollowings();
            Follower().SetItemTransform(visual.transform);
        }
    }

    private void Update()
    {
        foreach (var pair in activeEffects.ToList())
        {
            if (ItemEffectDefinitions.effects[pair.Key].needsStop)
            {
                continue;
            }

            var entry = pair.Value.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(0);
            if (entry == null || entry.TrackTime >= entry.Animation.Duration)
            {
                StopEffect(pair.Key);
                if (pair.Key == ItemEffect.TransformOut && transformTarget.HasValue)
                {
                    var (type, visibility) = transformTarget.Value;
                    CreateItem(type, visibility, false);
                    PlayEffect(ItemEffect.TransformAppear);
                }
            }
        }
    }

    public void PlayAutoSpawnedAnimation()
    {
        PlayEffect(ItemEffect.AutoSpawned);
    }

    public void PlayManuallySpawnedAnimation()
    {
        PlayEffect(ItemEffect.ManualSpawned);
    }

    public void PlaySelectAnimation()
    {
        PlayEffect(ItemEffect.Select);
    }

    public void PlayMergeAppearAnimation()
    {
        PlayEffect(ItemEffect.MergeAppear);
    }

    public void PlaySellAnimation()
    {
        PlayEffect(ItemEffect.Sell);
    }

    public void PlayTapHintAnimation(bool withText)
    {
        PlayEffect(withText ? ItemEffect.TapHintWithText : ItemEffect.TapHint);
    }

    public void StopTapHintAnimation()
    {
        StopEffect(ItemEffect.TapHint);
        StopEffect(ItemEffect.TapHintWithText);
    }

    public void PlayMergeHintAnimation()
    {
        PlayEffect(ItemEffect.MergeHint);
    }

    public void StopMergeHintAnimation()
    {
        StopEffect(ItemEffect.MergeHint);
    }

    /// <summary>
    /// The item plays its transform-out effect and then shows as the given item.
    /// </summary>
    public void PlayTransformOut(ItemType toType, ItemVisibility toVisibility)
    {
        PlayEffect(ItemEffect.TransformOut);
        transformTarget = (toType, toVisibility);
    }

    /// <summary>
    /// Items that a visible merge goal needs carry a mark.
    /// </summary>
    public void SetMergeGoalItem(bool isGoalItem)
    {
        if (isGoalItem && !activeEffects.ContainsKey(ItemEffect.MergeGoalItem))
        {
            PlayEffect(ItemEffect.MergeGoalItem);
        }
        else if (!isGoalItem)
        {
            StopEffect(ItemEffect.MergeGoalItem);
        }
    }

    /// <summary>
    /// A closed chest waits to be opened, an opening one counts down, an open one can be looted.
    /// </summary>
    public void ShowChestState(MergeItem chest, long now)
    {
        var wanted = chest.CanBeOpened() ? ItemEffect.ChestCanBeOpened
            : chest.IsOpening(now) ? ItemEffect.OpeningChest : ItemEffect.ChestCanBeLooted;
        foreach (var effect in new[] { ItemEffect.ChestCanBeOpened, ItemEffect.OpeningChest, ItemEffect.ChestCanBeLooted })
        {
            if (effect != wanted)
            {
                StopEffect(effect);
            }
        }
        if (!activeEffects.ContainsKey(wanted))
        {
            PlayEffect(wanted);
        }
    }

    #endregion
}
