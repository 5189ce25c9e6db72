// The object pools of the scenes: a visual per item pool tag, the board's item roots, the item
// effects by effect tag, and the map's hotspot visual. Prefabs stay out of the scene; the pool
// keeps its idle copies far off screen.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Pools
{
    public static readonly string hotspotVisualTag = "HotSpotVisual";

    /// <summary>
    /// Every pool tag an item can name: the ItemTags values but the item root and the no-visuals
    /// marker.
    /// </summary>
    public static IEnumerable<string> ItemPoolTags()
    {
        return typeof(ItemTags).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (string)f.GetValue(null))
            .Where(tag => tag != ItemTags.itemRoot && tag != ItemTags.testingObjectNoVisuals);
    }

    public static GameObjectPoolManager Build(int itemRoots = 64)
    {
        var go = Scenes.Object("Pools", null, typeof(GameObjectPoolManager));
        go.transform.position = new Vector3(-10000, -10000, 0);
        var manager = go.GetComponent<GameObjectPoolManager>();
        manager.pools = new List<GameObjectPoolManager.Pool>();
        manager.items = new List<GameObjectPoolManager.PoolEntity>();

        foreach (var tag in ItemPoolTags())
        {
            var visual = Engine.NewPrefab(tag, typeof(RectTransform));
            Scenes.Animate(visual, "Item");
            Add(manager, tag, visual, 2);
        }

        Add(manager, ItemTags.itemRoot, Engine.NewPrefab(ItemTags.itemRoot, typeof(RectTransform),
            typeof(BoardItemHandler), typeof(Draggable), typeof(ItemEffectsFollower)), itemRoots);

        foreach (var tag in ItemEffectDefinitions.effects.Values.Select(e => e.effectTag))
        {
            var effect = Engine.NewPrefab(tag, typeof(RectTransform));
            Scenes.Animate(effect, "ItemEffect");
            Add(manager, tag, effect, 1);
        }

        var hotspotVisual = Engine.NewPrefab(hotspotVisualTag, typeof(BoxCollider), typeof(HotspotClickable), typeof(HotspotMapIdentifier));
        hotspotVisual.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1f);
        var identifier = hotspotVisual.GetComponent<HotspotMapIdentifier>();
        identifier.iconBackground = Scenes.Animate(Scenes.Object("IconBackground", hotspotVisual.transform), "HotspotIconBackground", false);
        identifier.iconForeground = Scenes.Animate(Scenes.Object("IconForeground", hotspotVisual.transform), "HotspotIconForeground", false);
        Add(manager, hotspotVisualTag, hotspotVisual, 4);

        return manager;
    }

    private static void Add(GameObjectPoolManager manager, string tag, GameObject prefab, int howManyAtStart)
    {
        manager.pools.Add(new GameObjectPoolManager.Pool { itemTag = tag, prefab = prefab, howManyAtStart = howManyAtStart });
    }
}
