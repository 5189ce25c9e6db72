/*
 * Groups item types into ordered merge chains and looks up the chain that holds any given item
 * type. MergeChainDefinition wraps one ordered array and answers how many items it has, which item
 * sits at a position, and where an item sits. The static class owns the list of all chains and, on
 * first use, builds a dictionary from each item type to its chain, logging a CLog warning for any
 * type found in more than one chain or in none. After that, Get is a single dictionary lookup that
 * returns null for types no chain lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The constructor stores the given array as is, without copying it, and nothing else assigns it;
/// position 0 is the first entry of the chain.
/// </summary>
public class MergeChainDefinition 
{
    public MergeChainDefinition(ItemType[] itemTypes)
    {
        this.itemTypes = itemTypes;
    }

    /// <summary>
    /// Counts every entry, so a one-item chain such as Shrapnel_01's or ChestBasic_01's returns 1.
    /// </summary>
    public int GetItemCount()
    {
        return itemTypes.Length;
    }

    /// <summary>
    /// Does no bounds check: an index outside 0 to GetItemCount() - 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public ItemType GetItem(int itemIndex)
    {
        return itemTypes[itemIndex];
    }

    /// <summary>
    /// Gives the position of the first matching entry, or -1 when the type is not in this chain;
    /// for example, in the Lamp chain Lamp_01 gives 0 and Lamp_03 gives 2.
    /// </summary>
    public int GetItemIndex(ItemType itemType)
    {
        return Array.FindIndex(itemTypes, i => i == itemType);
    }

    private readonly ItemType[] itemTypes;
}

/// <summary>
/// The static constructor runs once, on the first call to Get. C# runs the static field
/// initializers, including the chain array declared further down, before the constructor body, so
/// the array is already filled when the loops below read it.
/// </summary>
public static class MergeChainDefinitions
{
    static MergeChainDefinitions()
    {
        itemToMergeChainDefinition = null;
        itemToMergeChainDefinition = new Dictionary<ItemType, MergeChainDefinition>();

        // Chains are walked in array order and items in chain order. When a type appears in
        // several chains, the earliest chain keeps the dictionary entry and each later chain only
        // logs a warning.
        for(int mergeChainIndex = 0; mergeChainIndex < mergeChainDefinitions.Length; ++mergeChainIndex)
        {
            var mergeChain = mergeChainDefinitions[mergeChainIndex];

            for(int mergeChainItemIndex = 0; mergeChainItemIndex < mergeChain.GetItemCount(); ++mergeChainItemIndex)
            {
                var itemType = mergeChain.GetItem(mergeChainItemIndex);
                if(itemToMergeChainDefinition.ContainsKey(itemType) == false)
                {
                    itemToMergeChainDefinition.Add(itemType, mergeChain);
                }
                else
                {
                    // A duplicate is only logged, not thrown, so loading continues. Get keeps
                    // returning the first chain, while the later chain's own GetItemIndex still
                    // finds the item in its array.
                    CLog.Warning("Item in two or more merge chains <color=white>" + itemType + "</color>");
                }
            }
        }

        // The second pass checks coverage: Enum.GetValues returns every declared ItemType, so
        // adding a new enum value without putting it in a chain logs this warning when the class
        // is first used.
        var itemTypes = Enum.GetValues(typeof(ItemType));
        foreach(ItemType itemType in itemTypes)
        {
            // None is skipped because no chain lists it, so it would always trigger the warning.
            if(itemType == ItemType.None)
            {
                continue;
            }

            if(itemToMergeChainDefinition.ContainsKey(itemType) == false)
            {
                CLog.Warning("Item is not included in any merge chain <color=white>" + itemType + "</color>");
            }
        }
    }

    /// <summary>
    /// Returns null for None and for any type missing from every chain, so callers must check the
    /// result. For example, Get(ItemType.Wood_02) returns the four-item Wood chain, where
    /// GetItemIndex(ItemType.Wood_02) is 1.
    /// </summary>
    public static MergeChainDefinition Get(ItemType typeToGet)
    {
        if(itemToMergeChainDefinition.ContainsKey(typeToGet))
        {
            return itemToMergeChainDefinition[typeToGet];
        }

        return null;
    }

    // NOTE: This is an ordered list of all the merge chains.
    private static readonly MergeChainDefinition[] mergeChainDefinitions = new MergeChainDefinition[]
    {
        new MergeChainDefinition(new ItemType[]{ItemType.Bottle_01, ItemType.Bottle_02, ItemType.Bottle_03, ItemType.Bottle_04, ItemType.Bottle_05, ItemType.Bottle_06, ItemType.Bottle_07, ItemType.Bottle_08}),
        new MergeChainDefinition(new ItemType[]{ItemType.Drawer_01, ItemType.Drawer_02, ItemType.Drawer_03, ItemType.Drawer_04, ItemType.Drawer_05, ItemType.Drawer_06, ItemType.Drawer_07}),
        new MergeChainDefinition(new ItemType[]{ItemType.Flower_01, ItemType.Flower_02, ItemType.Flower_03, ItemType.Flower_04, ItemType.Flower_05, ItemType.Flower_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.Flowerpot_01, ItemType.Flowerpot_02, ItemType.Flowerpot_03, ItemType.Flowerpot_04, ItemType.Flowerpot_05, ItemType.Flowerpot_06, ItemType.Flowerpot_07, ItemType.Flowerpot_08, ItemType.Flowerpot_09, ItemType.Flowerpot_10}),
        new MergeChainDefinition(new ItemType[]{ItemType.GardenBench_01, ItemType.GardenBench_02, ItemType.GardenBench_03, ItemType.GardenBench_04, ItemType.GardenBench_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.GardenGloves_01, ItemType.GardenGloves_02, ItemType.GardenGloves_03}),
        new MergeChainDefinition(new ItemType[]{ItemType.GardenToolBarrel_01, ItemType.GardenToolBarrel_02, ItemType.GardenToolBarrel_03, ItemType.GardenToolBarrel_04, ItemType.GardenToolBarrel_05, ItemType.GardenToolBarrel_06, ItemType.GardenToolBarrel_07}),
        new MergeChainDefinition(new ItemType[]{ItemType.GardenTools_01, ItemType.GardenTools_02, ItemType.GardenTools_03, ItemType.GardenTools_04, ItemType.GardenTools_05, ItemType.GardenTools_06, ItemType.GardenTools_07, ItemType.GardenTools_08}),
        new MergeChainDefinition(new ItemType[]{ItemType.Lamp_01, ItemType.Lamp_02, ItemType.Lamp_03, ItemType.Lamp_04, ItemType.Lamp_05, ItemType.Lamp_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.Locket_01, ItemType.Locket_02, ItemType.Locket_03, ItemType.Locket_04, ItemType.Locket_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.Moth_01, ItemType.Moth_02, ItemType.Moth_03, ItemType.Moth_04, ItemType.Moth_05, ItemType.Moth_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.OrangeFlower_01, ItemType.OrangeFlower_02, ItemType.OrangeFlower_03, ItemType.OrangeFlower_04, ItemType.OrangeFlower_05, ItemType.OrangeFlower_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.Radio_01, ItemType.Radio_02, ItemType.Radio_03, ItemType.Radio_04, ItemType.Radio_05, ItemType.Radio_06, ItemType.Radio_07}),
        new MergeChainDefinition(new ItemType[]{ItemType.Scarab_01, ItemType.Scarab_02, ItemType.Scarab_03, ItemType.Scarab_04, ItemType.Scarab_05, ItemType.Scarab_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.ScarabBox_01, ItemType.ScarabBox_02, ItemType.ScarabBox_03, ItemType.ScarabBox_04, ItemType.ScarabBox_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.Screws_01, ItemType.Screws_02, ItemType.Screws_03, ItemType.Screws_04, ItemType.Screws_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.SeedBag_01, ItemType.SeedBag_02, ItemType.SeedBag_03, ItemType.SeedBag_04}),
        new MergeChainDefinition(new ItemType[]{ItemType.SeedBagEmpty_01, ItemType.SeedBagEmpty_02, ItemType.SeedBagEmpty_03, ItemType.SeedBagEmpty_04}),
        new MergeChainDefinition(new ItemType[]{ItemType.Ship_01, ItemType.Ship_02, ItemType.Ship_03, ItemType.Ship_04}),
        new MergeChainDefinition(new ItemType[]{ItemType.ShippingContainer_01, ItemType.ShippingContainer_02, ItemType.ShippingContainer_03}),
        new MergeChainDefinition(new ItemType[]{ItemType.Shrapnel_01}),
        new MergeChainDefinition(new ItemType[]{ItemType.Song_01, ItemType.Song_02, ItemType.Song_03, ItemType.Song_04, ItemType.Song_05, ItemType.Song_06, ItemType.Song_07, ItemType.Song_08, ItemType.Song_09}),
        new MergeChainDefinition(new ItemType[]{ItemType.Threadball_01, ItemType.Threadball_02, ItemType.Threadball_03, ItemType.Threadball_04, ItemType.Threadball_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.Toolbox_01, ItemType.Toolbox_02, ItemType.Toolbox_03, ItemType.Toolbox_04, ItemType.Toolbox_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.Tools_01, ItemType.Tools_02, ItemType.Tools_03, ItemType.Tools_04, ItemType.Tools_05, ItemType.Tools_06, ItemType.Tools_07}),
        new MergeChainDefinition(new ItemType[]{ItemType.ToyCar_01, ItemType.ToyCar_02, ItemType.ToyCar_03, ItemType.ToyCar_04, ItemType.ToyCar_05, ItemType.ToyCar_06, ItemType.ToyCar_07, ItemType.ToyCar_08, ItemType.ToyCar_09, ItemType.ToyCar_10}),
        new MergeChainDefinition(new ItemType[]{ItemType.Vase_01, ItemType.Vase_02, ItemType.Vase_03, ItemType.Vase_04, ItemType.Vase_05, ItemType.Vase_06, ItemType.Vase_07, ItemType.Vase_08, ItemType.Vase_09, ItemType.Vase_10, ItemType.Vase_11}),
        new MergeChainDefinition(new ItemType[]{ItemType.Wood_01, ItemType.Wood_02, ItemType.Wood_03, ItemType.Wood_04}),

        // Shop items
        new MergeChainDefinition(new ItemType[]{ItemType.ChestBasic_01}),

        // Row 2
        new MergeChainDefinition(new ItemType[]{ItemType.Experience_01, ItemType.Experience_02, ItemType.Experience_03, ItemType.Experience_04, ItemType.Experience_05}),
        new MergeChainDefinition(new ItemType[]{ItemType.Tree_01, ItemType.Tree_02, ItemType.Tree_03, ItemType.Tree_04, ItemType.Tree_05, ItemType.Tree_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.Silk_01}),

        // Row 3
        new MergeChainDefinition(new ItemType[]{ItemType.LoveStory_01, ItemType.LoveStory_02, ItemType.LoveStory_03, ItemType.LoveStory_04, ItemType.LoveStory_05, ItemType.LoveStory_06, ItemType.LoveStory_07, ItemType.LoveStory_08, ItemType.LoveStory_09, ItemType.LoveStory_10, ItemType.LoveStory_11, ItemType.LoveStory_12}),
        new MergeChainDefinition(new ItemType[]{ItemType.Butterfly_01, ItemType.Butterfly_02, ItemType.Butterfly_03, ItemType.Butterfly_04, ItemType.Butterfly_05, ItemType.Butterfly_06}),
        new MergeChainDefinition(new ItemType[]{ItemType.Mosaic_01, ItemType.Mosaic_02, ItemType.Mosaic_03, ItemType.Mosaic_04, ItemType.Mosaic_05}),
    };

    // NOTE: This is a cached dictionary, that is usable for quick look ups
    private static Dictionary<ItemType, MergeChainDefinition> itemToMergeChainDefinition;
}
