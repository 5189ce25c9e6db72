/*
 * Builds one shared table that maps each ItemType to its ItemDefinition and hands entries out by
 * key. The static constructor fills the table once, before the first call to Get, so callers need
 * no setup step. Most item families form a chain: each entry names the next ItemType in its
 * MergeFeatures, and the last one uses MergeFeatures.NoMerge. Activation, spawn and chest settings
 * point into other families, for example Lamp_06 spawning Moth_01 or Tree_05 producing Wood_01.
 * Get is the only way in, and it answers null for any type that has no entry.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Static holder for the definition table. There are no instances, and there is no public way to
/// add, replace or remove entries after the table is built. Changing what an item does means
/// editing the initializer below.
/// </summary>
public static class ItemDefinitions
{
    /// <summary>
    /// The table shared by every caller of Get. It is assigned only in the static constructor. Each
    /// value is a reference type, so every call for the same key returns the same ItemDefinition
    /// object. A change made to that object through one caller is seen by all the others.
    /// </summary>
    private static Dictionary<ItemType, ItemDefinition> itemDefinitions;

    /// <summary>
    /// The runtime runs this constructor once, before the class is first used. If it throws, for
    /// example on a duplicate key, every later use of ItemDefinitions throws
    /// TypeInitializationException, and the item system stays unusable until the process restarts.
    /// </summary>
    static ItemDefinitions()
    {
        // The collection initializer calls Add for each pair, so a repeated ItemType key throws
        // here rather than overwriting the earlier entry. Three ItemDefinition shapes appear. Most
        // entries pass merge, activation, spawn, decay and bubble settings. ChestBasic_01 passes
        // only ChestFeatures, with TimeSpan.FromMinutes(10).TotalMilliseconds cast to long, which
        // gives 600000. Screws and Experience pass CollectableFeatures built from
        // MergeMathBasedCollectValue with their currency. The second argument follows the key's
        // numeric suffix, for example Vase_11 gets 11. Time products such as 1000 * 60 * 60 * 3
        // are integer constant expressions: 10800000 fits in an int, and an overflowing product
        // would fail to compile.
        itemDefinitions = new Dictionary<ItemType, ItemDefinition>
        {
            // Bottle
            {
                ItemType.Bottle_01,
                new ItemDefinition(ItemTags.bottle, 1, true,
                    new MergeFeatures(true, ItemType.Bottle_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_02,
                new ItemDefinition(ItemTags.bottle, 2, true,
                    new MergeFeatures(true, ItemType.Bottle_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_03,
                new ItemDefinition(ItemTags.bottle, 3, true,
                    new MergeFeatures(true, ItemType.Bottle_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_04,
                new ItemDefinition(ItemTags.bottle, 4, true,
                    new MergeFeatures(true, ItemType.Bottle_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_05,
                new ItemDefinition(ItemTags.bottle, 5, true,
                    new MergeFeatures(true, ItemType.Bottle_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_06,
                new ItemDefinition(ItemTags.bottle, 6, true,
                    new MergeFeatures(true, ItemType.Bottle_07),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_07,
                new ItemDefinition(ItemTags.bottle, 7, true,
                    new MergeFeatures(true, ItemType.Bottle_08),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Bottle_08,
                new ItemDefinition(ItemTags.bottle, 8, true,
                    MergeFeatures.NoMerge, new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Ship_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 1, 1, 1, 1, 1), 1, true, ItemType.Shrapnel_01),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Butterfly
            {
                ItemType.Butterfly_01,
                new ItemDefinition(ItemTags.butterfly, 1, true,
                    new MergeFeatures(true, ItemType.Butterfly_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Butterfly_02,
                new ItemDefinition(ItemTags.butterfly, 2, true,
                    new MergeFeatures(true, ItemType.Butterfly_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Butterfly_03,
                new ItemDefinition(ItemTags.butterfly, 3, true,
                    new MergeFeatures(true, ItemType.Butterfly_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Butterfly_04,
                new ItemDefinition(ItemTags.butterfly, 4, true,
                    new MergeFeatures(true, ItemType.Butterfly_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Butterfly_05,
                new ItemDefinition(ItemTags.butterfly, 5, true,
                    new MergeFeatures(true, ItemType.Butterfly_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Butterfly_06,
                new ItemDefinition(ItemTags.butterfly, 6, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Chest
            {
                ItemType.ChestBasic_01,
                new ItemDefinition(ItemTags.chestBasic, 1, true, new ChestFeatures(true,
                        ((long) TimeSpan.FromMinutes(10).TotalMilliseconds),
                        (Currencies.Diamonds, 10),
                        new List<(ItemType, int)>()
                        {
                            (ItemType.ToyCar_01, 1),
                            (ItemType.Toolbox_01, 1),
                            (ItemType.Tree_01, 1)
                        },
                        6)
                )
            },
            // Drawer
            {
                ItemType.Drawer_01,
                new ItemDefinition(ItemTags.drawer, 1, true,
                    new MergeFeatures(true, ItemType.Drawer_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_02,
                new ItemDefinition(ItemTags.drawer, 2, true,
                    new MergeFeatures(true, ItemType.Drawer_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_03,
                new ItemDefinition(ItemTags.drawer, 3, true,
                    new MergeFeatures(true, ItemType.Drawer_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_04,
                new ItemDefinition(ItemTags.drawer, 4, true,
                    new MergeFeatures(true, ItemType.Drawer_05),
                    new ActivationFeatures(
                        new DrawerSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 50000, -1), 6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_05,
                new ItemDefinition(ItemTags.drawer, 5, true,
                    new MergeFeatures(true, ItemType.Drawer_06),
                    new ActivationFeatures(
                        new DrawerSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 50000, -1), 6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_06,
                new ItemDefinition(ItemTags.drawer, 6, true,
                    new MergeFeatures(true, ItemType.Drawer_07),
                    new ActivationFeatures(
                        new DrawerSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 50000, -1), 6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Drawer_07,
                new ItemDefinition(ItemTags.drawer, 7, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new DrawerSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 50000, -1), 6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Flower
            {
                ItemType.Flower_01,
                new ItemDefinition(ItemTags.flower, 1, true,
                    new MergeFeatures(true, ItemType.Flower_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flower_02,
                new ItemDefinition(ItemTags.flower, 2, true,
                    new MergeFeatures(true, ItemType.Flower_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flower_03,
                new ItemDefinition(ItemTags.flower, 3, true,
                    new MergeFeatures(true, ItemType.Flower_04),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Bottle_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 480000, -1), 4), // 8 Min, 4 spawns
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flower_04,
                new ItemDefinition(ItemTags.flower, 4, true,
                    new MergeFeatures(true, ItemType.Flower_05),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Bottle_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 480000, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flower_05,
                new ItemDefinition(ItemTags.flower, 5, true,
                    new MergeFeatures(true, ItemType.Flower_06),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Bottle_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 480000, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flower_06,
                new ItemDefinition(ItemTags.flower, 6, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Bottle_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 480000, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Flowerpot
            {
                ItemType.Flowerpot_01,
                new ItemDefinition(ItemTags.flowerpot, 1, true,
                    new MergeFeatures(true, ItemType.Flowerpot_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_02,
                new ItemDefinition(ItemTags.flowerpot, 2, true,
                    new MergeFeatures(true, ItemType.Flowerpot_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_03,
                new ItemDefinition(ItemTags.flowerpot, 3, true,
                    new MergeFeatures(true, ItemType.Flowerpot_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_04,
                new ItemDefinition(ItemTags.flowerpot, 4, true,
                    new MergeFeatures(true, ItemType.Flowerpot_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_05,
                new ItemDefinition(ItemTags.flowerpot, 5, true,
                    new MergeFeatures(true, ItemType.Flowerpot_06),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_06,
                new ItemDefinition(ItemTags.flowerpot, 6, true,
                    new MergeFeatures(true, ItemType.Flowerpot_07),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_07,
                new ItemDefinition(ItemTags.flowerpot, 7, true,
                    new MergeFeatures(true, ItemType.Flowerpot_08),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_08,
                new ItemDefinition(ItemTags.flowerpot, 8, true,
                    new MergeFeatures(true, ItemType.Flowerpot_09),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_02), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_09,
                new ItemDefinition(ItemTags.flowerpot, 9, true,
                    new MergeFeatures(true, ItemType.Flowerpot_10),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_02), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Flowerpot_10,
                new ItemDefinition(ItemTags.flowerpot, 10, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.SeedBag_02), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 5000, 120750, -1),
                        9),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // GardenBench
            {
                ItemType.GardenBench_01,
                new ItemDefinition(ItemTags.gardenBench, 1, true,
                    new MergeFeatures(true, ItemType.GardenBench_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenBench_02,
                new ItemDefinition(ItemTags.gardenBench, 2, true,
                    new MergeFeatures(true, ItemType.GardenBench_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenBench_03,
                new ItemDefinition(ItemTags.gardenBench, 3, true,
                    new MergeFeatures(true, ItemType.GardenBench_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenBench_04,
                new ItemDefinition(ItemTags.gardenBench, 4, true,
                    new MergeFeatures(true, ItemType.GardenBench_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenBench_05,
                new ItemDefinition(ItemTags.gardenBench, 5, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // GardenGloves
            {
                ItemType.GardenGloves_01,
                new ItemDefinition(ItemTags.gardenGloves, 1, true,
                    new MergeFeatures(true, ItemType.GardenGloves_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenGloves_02,
                new ItemDefinition(ItemTags.gardenGloves, 2, true,
                    new MergeFeatures(true, ItemType.GardenGloves_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenGloves_03,
                new ItemDefinition(ItemTags.gardenGloves, 3, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // GardenToolBarrel
            {
                ItemType.GardenToolBarrel_01,
                new ItemDefinition(ItemTags.gardenToolBarrel, 1, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_02,
                new ItemDefinition(ItemTags.gardenToolBarrel, 2, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_03,
                new ItemDefinition(ItemTags.gardenToolBarrel, 3, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_04,
                new ItemDefinition(ItemTags.gardenToolBarrel, 4, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_05),
                    new ActivationFeatures(
                        new TutorialGardenToolBarrelSpawn(),
                        ActivationPlacementStyle.NearRandomSpot,
                        new ActivateTutorialGardenToolBarrel(),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_05,
                new ItemDefinition(ItemTags.gardenToolBarrel, 5, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_06),
                    new ActivationFeatures(
                        new TutorialGardenToolBarrelSpawn(),
                        ActivationPlacementStyle.NearRandomSpot,
                        new ActivateTutorialGardenToolBarrel(),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_06,
                new ItemDefinition(ItemTags.gardenToolBarrel, 6, true,
                    new MergeFeatures(true, ItemType.GardenToolBarrel_07),
                    new ActivationFeatures(
                        new TutorialGardenToolBarrelSpawn(),
                        ActivationPlacementStyle.NearRandomSpot,
                        new ActivateTutorialGardenToolBarrel(),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenToolBarrel_07,
                new ItemDefinition(ItemTags.gardenToolBarrel, 7, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new TutorialGardenToolBarrelSpawn(),
                        ActivationPlacementStyle.NearRandomSpot,
                        new ActivateTutorialGardenToolBarrel(),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // GardenTools
            {
                ItemType.GardenTools_01,
                new ItemDefinition(ItemTags.gardenTools, 1, true,
                    new MergeFeatures(true, ItemType.GardenTools_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_02,
                new ItemDefinition(ItemTags.gardenTools, 2, true,
                    new MergeFeatures(true, ItemType.GardenTools_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_03,
                new ItemDefinition(ItemTags.gardenTools, 3, true,
                    new MergeFeatures(true, ItemType.GardenTools_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_04,
                new ItemDefinition(ItemTags.gardenTools, 4, true,
                    new MergeFeatures(true, ItemType.GardenTools_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_05,
                new ItemDefinition(ItemTags.gardenTools, 5, true,
                    new MergeFeatures(true, ItemType.GardenTools_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_06,
                new ItemDefinition(ItemTags.gardenTools, 6, true,
                    new MergeFeatures(true, ItemType.GardenTools_07),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_07,
                new ItemDefinition(ItemTags.gardenTools, 7, true,
                    new MergeFeatures(true, ItemType.GardenTools_08),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.GardenTools_08,
                new ItemDefinition(ItemTags.gardenTools, 8, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Lamp
            {
                ItemType.Lamp_01,
                new ItemDefinition(ItemTags.lamp, 1, true,
                    new MergeFeatures(true, ItemType.Lamp_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Lamp_02,
                new ItemDefinition(ItemTags.lamp, 2, true,
                    new MergeFeatures(true, ItemType.Lamp_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Lamp_03,
                new ItemDefinition(ItemTags.lamp, 3, true,
                    new MergeFeatures(true, ItemType.Lamp_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Lamp_04,
                new ItemDefinition(ItemTags.lamp, 4, true,
                    new MergeFeatures(true, ItemType.Lamp_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Lamp_05,
                new ItemDefinition(ItemTags.lamp, 5, true,
                    new MergeFeatures(true, ItemType.Lamp_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Lamp_06,
                new ItemDefinition(ItemTags.lamp, 6, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Moth_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000 * 60 * 3, 1, 1, 1, 1000 * 60 * 7, -1), 1),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Locket
            {
                ItemType.Locket_01,
                new ItemDefinition(ItemTags.locket, 1, true,
                    new MergeFeatures(true, ItemType.Locket_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Locket_02,
                new ItemDefinition(ItemTags.locket, 2, true,
                    new MergeFeatures(true, ItemType.Locket_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Locket_03,
                new ItemDefinition(ItemTags.locket, 3, true,
                    new MergeFeatures(true, ItemType.Locket_04),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Locket_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Locket_04,
                new ItemDefinition(ItemTags.locket, 4, true,
                    new MergeFeatures(true, ItemType.Locket_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Locket_05,
                new ItemDefinition(ItemTags.locket, 5, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // LoveStory
            {
                ItemType.LoveStory_01,
                new ItemDefinition(ItemTags.loveStory, 1, true,
                    new MergeFeatures(true, ItemType.LoveStory_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_02,
                new ItemDefinition(ItemTags.loveStory, 2, true,
                    new MergeFeatures(true, ItemType.LoveStory_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_03,
                new ItemDefinition(ItemTags.loveStory, 3, true,
                    new MergeFeatures(true, ItemType.LoveStory_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_04,
                new ItemDefinition(ItemTags.loveStory, 4, true,
                    new MergeFeatures(true, ItemType.LoveStory_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_05,
                new ItemDefinition(ItemTags.loveStory, 5, true,
                    new MergeFeatures(true, ItemType.LoveStory_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_06,
                new ItemDefinition(ItemTags.loveStory, 6, true,
                    new MergeFeatures(true, ItemType.LoveStory_07),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_07,
                new ItemDefinition(ItemTags.loveStory, 7, true,
                    new MergeFeatures(true, ItemType.LoveStory_08),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_08,
                new ItemDefinition(ItemTags.loveStory, 8, true,
                    new MergeFeatures(true, ItemType.LoveStory_09),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_09,
                new ItemDefinition(ItemTags.loveStory, 9, true,
                    new MergeFeatures(true, ItemType.LoveStory_10),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_10,
                new ItemDefinition(ItemTags.loveStory, 10, true,
                    new MergeFeatures(true, ItemType.LoveStory_11),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_11,
                new ItemDefinition(ItemTags.loveStory, 11, true,
                    new MergeFeatures(true, ItemType.LoveStory_12),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.LoveStory_12,
                new ItemDefinition(ItemTags.loveStory, 12, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Mosaic
            {
                ItemType.Mosaic_01,
                new ItemDefinition(ItemTags.mosaic, 1, true,
                    new MergeFeatures(true, ItemType.Mosaic_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Mosaic_02,
                new ItemDefinition(ItemTags.mosaic, 2, true,
                    new MergeFeatures(true, ItemType.Mosaic_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Mosaic_03,
                new ItemDefinition(ItemTags.mosaic, 3, true,
                    new MergeFeatures(true, ItemType.Mosaic_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Mosaic_04,
                new ItemDefinition(ItemTags.mosaic, 4, true,
                    new MergeFeatures(true, ItemType.Mosaic_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Mosaic_05,
                new ItemDefinition(ItemTags.mosaic, 5, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Moth
            {
                ItemType.Moth_01,
                new ItemDefinition(ItemTags.moth, 1, true,
                    new MergeFeatures(true, ItemType.Moth_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Moth_02,
                new ItemDefinition(ItemTags.moth, 2, true,
                    new MergeFeatures(true, ItemType.Moth_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Moth_03,
                new ItemDefinition(ItemTags.moth, 3, true,
                    new MergeFeatures(true, ItemType.Moth_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Moth_04,
                new ItemDefinition(ItemTags.moth, 4, true,
                    new MergeFeatures(true, ItemType.Moth_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Moth_05,
                new ItemDefinition(ItemTags.moth, 5, true,
                    new MergeFeatures(true, ItemType.Moth_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Moth_06,
                new ItemDefinition(ItemTags.moth, 6, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.Silk_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 12, 1, 10000, 0, 1),
                        12, true),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Silk
            {
                ItemType.Silk_01,
                new ItemDefinition(ItemTags.silk, 1, true,
                    new MergeFeatures(true, ItemType.Threadball_01),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // OrangeFlower
            {
                ItemType.OrangeFlower_01,
                new ItemDefinition(ItemTags.orangeFlower, 1, true,
                    new MergeFeatures(true, ItemType.OrangeFlower_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.OrangeFlower_02,
                new ItemDefinition(ItemTags.orangeFlower, 2, true,
                    new MergeFeatures(true, ItemType.OrangeFlower_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.OrangeFlower_03,
                new ItemDefinition(ItemTags.orangeFlower, 3, true,
                    new MergeFeatures(true, ItemType.OrangeFlower_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.OrangeFlower_04,
                new ItemDefinition(ItemTags.orangeFlower, 4, true,
                    new MergeFeatures(true, ItemType.OrangeFlower_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.OrangeFlower_05,
                new ItemDefinition(ItemTags.orangeFlower, 5, true,
                    new MergeFeatures(true, ItemType.OrangeFlower_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.OrangeFlower_06,
                new ItemDefinition(ItemTags.orangeFlower, 6, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Radio
            {
                ItemType.Radio_01,
                new ItemDefinition(ItemTags.radio, 1, true,
                    new MergeFeatures(true, ItemType.Radio_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_02,
                new ItemDefinition(ItemTags.radio, 2, true,
                    new MergeFeatures(true, ItemType.Radio_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_03,
                new ItemDefinition(ItemTags.radio, 3, true,
                    new MergeFeatures(true, ItemType.Radio_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_04,
                new ItemDefinition(ItemTags.radio, 4, true,
                    new MergeFeatures(true, ItemType.Radio_05),
                    new ActivationFeatures(
                        ItemType.Song_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 1000 * 8, 60 * 1000 * 10, 1),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_05,
                new ItemDefinition(ItemTags.radio, 5, true,
                    new MergeFeatures(true, ItemType.Radio_06),
                    new ActivationFeatures(
                        ItemType.Song_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 1000 * 8, 60 * 1000 * 10, 1),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_06,
                new ItemDefinition(ItemTags.radio, 6, true,
                    new MergeFeatures(true, ItemType.Radio_07),
                    new ActivationFeatures(
                        ItemType.Song_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 1000 * 8, 60 * 1000 * 10, 1),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Radio_07,
                new ItemDefinition(ItemTags.radio, 7, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.Song_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 1000 * 8, 60 * 1000 * 10, 1),
                        12),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Scarab
            {
                ItemType.Scarab_01,
                new ItemDefinition(ItemTags.scarab, 1, true,
                    new MergeFeatures(true, ItemType.Scarab_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Scarab_02,
                new ItemDefinition(ItemTags.scarab, 2, true,
                    new MergeFeatures(true, ItemType.Scarab_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Scarab_03,
                new ItemDefinition(ItemTags.scarab, 3, true,
                    new MergeFeatures(true, ItemType.Scarab_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Scarab_04,
                new ItemDefinition(ItemTags.scarab, 4, true,
                    new MergeFeatures(true, ItemType.Scarab_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Scarab_05,
                new ItemDefinition(ItemTags.scarab, 5, true,
                    new MergeFeatures(true, ItemType.Scarab_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Scarab_06,
                new ItemDefinition(ItemTags.scarab, 6, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // ScarabBox
            {
                ItemType.ScarabBox_01,
                new ItemDefinition(ItemTags.scarabbox, 1, true,
                    new MergeFeatures(true, ItemType.ScarabBox_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ScarabBox_02,
                new ItemDefinition(ItemTags.scarabbox, 2, true,
                    new MergeFeatures(true, ItemType.ScarabBox_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ScarabBox_03,
                new ItemDefinition(ItemTags.scarabbox, 3, true,
                    new MergeFeatures(true, ItemType.ScarabBox_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ScarabBox_04,
                new ItemDefinition(ItemTags.scarabbox, 4, true,
                    new MergeFeatures(true, ItemType.ScarabBox_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ScarabBox_05,
                new ItemDefinition(ItemTags.scarabbox, 5, true,
                    MergeFeatures.NoMerge, ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Scarab_01,
                        SpawnStyle.Near3x3, new SpawnCycle(5000, 1, 1, 1, 1000 * 60 * 60 * 3, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Screws
            {
                ItemType.Screws_01,
                new ItemDefinition(ItemTags.screws, 1, true,
                    new MergeFeatures(true, ItemType.Screws_02),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Screws)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Screws_02,
                new ItemDefinition(ItemTags.screws, 2, true,
                    new MergeFeatures(true, ItemType.Screws_03),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Screws)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Screws_03,
                new ItemDefinition(ItemTags.screws, 3, true,
                    new MergeFeatures(true, ItemType.Screws_04),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Screws)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Screws_04,
                new ItemDefinition(ItemTags.screws, 4, true,
                    new MergeFeatures(true, ItemType.Screws_05),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Screws)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Screws_05,
                new ItemDefinition(ItemTags.screws, 5, true,
                    MergeFeatures.NoMerge,
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Screws)), BubbleFeatures.Placeholder)
            },
            // SeedBag
            {
                ItemType.SeedBag_01,
                new ItemDefinition(ItemTags.seedBag, 1, true,
                    new MergeFeatures(true, ItemType.SeedBag_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBag_02,
                new ItemDefinition(ItemTags.seedBag, 2, true,
                    new MergeFeatures(true, ItemType.SeedBag_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBag_03,
                new ItemDefinition(ItemTags.seedBag, 3, true,
                    new MergeFeatures(true, ItemType.SeedBag_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBag_04,
                new ItemDefinition(ItemTags.seedBag, 4, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.OrangeFlower_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 12, 1, 1000, 0, 1),
                        12, true, ItemType.SeedBagEmpty_01),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBagEmpty_01,
                new ItemDefinition(ItemTags.seedBagEmpty, 1, true,
                    new MergeFeatures(true, ItemType.SeedBagEmpty_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBagEmpty_02,
                new ItemDefinition(ItemTags.seedBagEmpty, 2, true,
                    new MergeFeatures(true, ItemType.SeedBagEmpty_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBagEmpty_03,
                new ItemDefinition(ItemTags.seedBagEmpty, 3, true,
                    new MergeFeatures(true, ItemType.SeedBagEmpty_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.SeedBagEmpty_04,
                new ItemDefinition(ItemTags.seedBagEmpty, 4, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Ship
            {
                ItemType.Ship_01,
                new ItemDefinition(ItemTags.ship, 1, true,
                    new MergeFeatures(true, ItemType.Ship_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Ship_02,
                new ItemDefinition(ItemTags.ship, 2, true,
                    new MergeFeatures(true, ItemType.Ship_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Ship_03,
                new ItemDefinition(ItemTags.ship, 3, true,
                    new MergeFeatures(true, ItemType.Ship_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Ship_04,
                new ItemDefinition(ItemTags.ship, 4, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.ShippingContainer_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 4, 1, 1000 * 60 * 5, 0, 1),
                        4, true),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // ShippingContainer
            {
                ItemType.ShippingContainer_01,
                new ItemDefinition(ItemTags.shippingcontainer, 1, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.Screws_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 100, 0, 1),
                        2, true, ItemType.ShippingContainer_02),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ShippingContainer_02,
                new ItemDefinition(ItemTags.shippingcontainer, 2, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.ScarabBox_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 100, 0, 1),
                        2, true, ItemType.ShippingContainer_03),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ShippingContainer_03,
                new ItemDefinition(ItemTags.shippingcontainer, 3, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.Screws_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 100, 0, 1),
                        2, true, ItemType.ShippingContainer_04),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ShippingContainer_04,
                new ItemDefinition(ItemTags.shippingcontainer, 4, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.ScarabBox_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 100, 0, 1),
                        2, true, ItemType.ShippingContainer_05),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ShippingContainer_05,
                new ItemDefinition(ItemTags.shippingcontainer, 5, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.Screws_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 2, 1, 100, 0, 1),
                        2, true, ItemType.Screws_01),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Shrapnel
            {
                ItemType.Shrapnel_01,
                new ItemDefinition(ItemTags.shrapnel, 1, true,
                    new MergeFeatures(true, ItemType.Mosaic_01),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Song
            {
                ItemType.Song_01,
                new ItemDefinition(ItemTags.song, 1, true,
                    new MergeFeatures(true, ItemType.Song_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_02,
                new ItemDefinition(ItemTags.song, 2, true,
                    new MergeFeatures(true, ItemType.Song_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_03,
                new ItemDefinition(ItemTags.song, 3, true,
                    new MergeFeatures(true, ItemType.Song_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_04,
                new ItemDefinition(ItemTags.song, 4, true,
                    new MergeFeatures(true, ItemType.Song_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_05,
                new ItemDefinition(ItemTags.song, 5, true,
                    new MergeFeatures(true, ItemType.Song_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_06,
                new ItemDefinition(ItemTags.song, 6, true,
                    new MergeFeatures(true, ItemType.Song_07),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_07,
                new ItemDefinition(ItemTags.song, 7, true,
                    new MergeFeatures(true, ItemType.Song_08),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_08,
                new ItemDefinition(ItemTags.song, 8, true,
                    new MergeFeatures(true, ItemType.Song_09),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Song_09,
                new ItemDefinition(ItemTags.song, 9, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Threadball
            {
                ItemType.Threadball_01,
                new ItemDefinition(ItemTags.threadball, 1, true,
                    new MergeFeatures(true, ItemType.Threadball_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Threadball_02,
                new ItemDefinition(ItemTags.threadball, 2, true,
                    new MergeFeatures(true, ItemType.Threadball_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Threadball_03,
                new ItemDefinition(ItemTags.threadball, 3, true,
                    new MergeFeatures(true, ItemType.Threadball_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Threadball_04,
                new ItemDefinition(ItemTags.threadball, 4, true,
                    new MergeFeatures(true, ItemType.Threadball_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Threadball_05,
                new ItemDefinition(ItemTags.threadball, 5, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Toolbox
            {
                ItemType.Toolbox_01,
                new ItemDefinition(ItemTags.toolbox, 1, true,
                    new MergeFeatures(true, ItemType.Toolbox_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Toolbox_02,
                new ItemDefinition(ItemTags.toolbox, 2, true,
                    new MergeFeatures(true, ItemType.Toolbox_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Toolbox_03,
                new ItemDefinition(ItemTags.toolbox, 3, true,
                    new MergeFeatures(true, ItemType.Toolbox_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Toolbox_04,
                new ItemDefinition(ItemTags.toolbox, 4, true,
                    new MergeFeatures(true, ItemType.Toolbox_05),
                    new ActivationFeatures(
                        new ToolboxSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 180000, -1),
                        6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Toolbox_05,
                new ItemDefinition(ItemTags.toolbox, 5, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new ToolboxSpawn(), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 6, 1, 500, 180000, -1),
                        6),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Tools
            {
                ItemType.Tools_01,
                new ItemDefinition(ItemTags.tools, 1, true,
                    new MergeFeatures(true, ItemType.Tools_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_02,
                new ItemDefinition(ItemTags.tools, 2, true,
                    new MergeFeatures(true, ItemType.Tools_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_03,
                new ItemDefinition(ItemTags.tools, 3, true,
                    new MergeFeatures(true, ItemType.Tools_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_04,
                new ItemDefinition(ItemTags.tools, 4, true,
                    new MergeFeatures(true, ItemType.Tools_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_05,
                new ItemDefinition(ItemTags.tools, 5, true,
                    new MergeFeatures(true, ItemType.Tools_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_06,
                new ItemDefinition(ItemTags.tools, 6, true,
                    new MergeFeatures(true, ItemType.Tools_07),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tools_07,
                new ItemDefinition(ItemTags.tools, 7, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Tree
            {
                ItemType.Tree_01,
                new ItemDefinition(ItemTags.tree, 1, true,
                    new MergeFeatures(true, ItemType.Tree_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tree_02,
                new ItemDefinition(ItemTags.tree, 2, true,
                    new MergeFeatures(true, ItemType.Tree_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tree_03,
                new ItemDefinition(ItemTags.tree, 3, true,
                    new MergeFeatures(true, ItemType.Tree_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tree_04,
                new ItemDefinition(ItemTags.tree, 4, true,
                    new MergeFeatures(true, ItemType.Tree_05),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Tree_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000 * 60, 1, 1, 1, 1000 * 60 * 60 * 2, -1), 1),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tree_05,
                new ItemDefinition(ItemTags.tree, 5, true,
                    new MergeFeatures(true, ItemType.Tree_06),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Wood_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 1000 * 15, 60 * 1000 * 15, -1),
                        5),
                    new SpawnFeatures(true, ItemType.Tree_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000 * 60, 1, 1, 1, 1000 * 60 * 60 * 2, -1), 1),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Tree_06,
                new ItemDefinition(ItemTags.tree, 6, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Wood_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 3, 1, 1000 * 15, 60 * 1000 * 15, -1), 5),
                    new SpawnFeatures(true, ItemType.Tree_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000 * 60, 1, 1, 1, 1000 * 60 * 60 * 2, -1), 1),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Experience
            {
                ItemType.Experience_01,
                new ItemDefinition(ItemTags.experience, 1, true,
                    new MergeFeatures(true, ItemType.Experience_02),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Experience)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Experience_02,
                new ItemDefinition(ItemTags.experience, 2, true,
                    new MergeFeatures(true, ItemType.Experience_03),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Experience)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Experience_03,
                new ItemDefinition(ItemTags.experience, 3, true,
                    new MergeFeatures(true, ItemType.Experience_04),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Experience)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Experience_04,
                new ItemDefinition(ItemTags.experience, 4, true,
                    new MergeFeatures(true, ItemType.Experience_05),
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Experience)), BubbleFeatures.Placeholder)
            },
            {
                ItemType.Experience_05,
                new ItemDefinition(ItemTags.experience, 5, true,
                    MergeFeatures.NoMerge,
                    new CollectableFeatures(true, new MergeMathBasedCollectValue(Currencies.Experience)), BubbleFeatures.Placeholder)
            },
            // ToyCar
            {
                ItemType.ToyCar_01,
                new ItemDefinition(ItemTags.toyCar, 1, true,
                    new MergeFeatures(true, ItemType.ToyCar_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_02,
                new ItemDefinition(ItemTags.toyCar, 2, true,
                    new MergeFeatures(true, ItemType.ToyCar_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_03,
                new ItemDefinition(ItemTags.toyCar, 3, true,
                    new MergeFeatures(true, ItemType.ToyCar_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_04,
                new ItemDefinition(ItemTags.toyCar, 4, true,
                    new MergeFeatures(true, ItemType.ToyCar_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_05,
                new ItemDefinition(ItemTags.toyCar, 5, true,
                    new MergeFeatures(true, ItemType.ToyCar_06),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_06,
                new ItemDefinition(ItemTags.toyCar, 6, true,
                    new MergeFeatures(true, ItemType.ToyCar_07),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_07,
                new ItemDefinition(ItemTags.toyCar, 7, true,
                    new MergeFeatures(true, ItemType.ToyCar_08),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_08,
                new ItemDefinition(ItemTags.toyCar, 8, true,
                    new MergeFeatures(true, ItemType.ToyCar_09),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_09,
                new ItemDefinition(ItemTags.toyCar, 9, true,
                    new MergeFeatures(true, ItemType.ToyCar_10),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.ToyCar_10,
                new ItemDefinition(ItemTags.toyCar, 10, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Lamp_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000, 5, 1, 1000 * 5, 60 * 20 * 1000, -1),
                        8),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Vase
            {
                ItemType.Vase_01,
                new ItemDefinition(ItemTags.vase, 1, true,
                    new MergeFeatures(true, ItemType.Vase_02),
                    new ActivationFeatures(
                        new ManualSpawnSingleItem(ItemType.Locket_01), ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(1000 * 60 * 30, 1, 1, 1, 1, 1), // 30 minutes
                        1, true, ItemType.Shrapnel_01),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_02,
                new ItemDefinition(ItemTags.vase, 2, true,
                    new MergeFeatures(true, ItemType.Vase_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_03,
                new ItemDefinition(ItemTags.vase, 3, true,
                    new MergeFeatures(true, ItemType.Vase_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_04,
                new ItemDefinition(ItemTags.vase, 4, true,
                    new MergeFeatures(true, ItemType.Vase_05),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_05,
                new ItemDefinition(ItemTags.vase, 5, true,
                    new MergeFeatures(true, ItemType.Vase_06),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_06,
                new ItemDefinition(ItemTags.vase, 6, true,
                    new MergeFeatures(true, ItemType.Vase_07),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000 * 10, -1), 4), // 10s, 1s cd, 4 spawns
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_07,
                new ItemDefinition(ItemTags.vase, 7, true,
                    new MergeFeatures(true, ItemType.Vase_08),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000*10, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_08,
                new ItemDefinition(ItemTags.vase, 8, true,
                    new MergeFeatures(true, ItemType.Vase_09),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000*10, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_09,
                new ItemDefinition(ItemTags.vase, 9, true,
                    new MergeFeatures(true, ItemType.Vase_10),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000*10, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_10,
                new ItemDefinition(ItemTags.vase, 10, true,
                    new MergeFeatures(true, ItemType.Vase_11),
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000*10, -1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Vase_11,
                new ItemDefinition(ItemTags.vase, 11, true,
                    MergeFeatures.NoMerge,
                    ActivationFeatures.NoActivation,
                    new SpawnFeatures(true, ItemType.Flower_01,
                        SpawnStyle.Near3x3, new SpawnCycle(1000, 1, 1, 1, 1000*10,-1), 4),
                    DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            // Wood
            {
                ItemType.Wood_01,
                new ItemDefinition(ItemTags.wood, 1, true,
                    new MergeFeatures(true, ItemType.Wood_02),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Wood_02,
                new ItemDefinition(ItemTags.wood, 2, true,
                    new MergeFeatures(true, ItemType.Wood_03),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Wood_03,
                new ItemDefinition(ItemTags.wood, 3, true,
                    new MergeFeatures(true, ItemType.Wood_04),
                    ActivationFeatures.NoActivation, SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
            {
                ItemType.Wood_04,
                new ItemDefinition(ItemTags.wood, 4, true,
                    MergeFeatures.NoMerge,
                    new ActivationFeatures(
                        ItemType.GardenBench_01, ActivationPlacementStyle.NearRandomSpot,
                        new ActivationCycle(500, 8, 1, 1000 * 60 * 9, 0, 1),
                        8, true),
                    SpawnFeatures.NoSpawn, DecayFeatures.NoDecay, BubbleFeatures.Placeholder)
            },
        };
    }

    /// <summary>
    /// Looks up the definition for one item type. It returns the entry stored by the static
    /// constructor, or null when no entry exists for the type. Any ItemType named as a merge,
    /// activation, spawn or chest target needs its own entry here; otherwise a lookup for that
    /// target returns null. ShippingContainer_01 through _05 have no merge step. Each one names the
    /// next container, and _05 names Screws_01, in the last activation argument, so removing a
    /// middle entry breaks that sequence at the point where it is looked up.
    /// </summary>
    public static ItemDefinition Get(ItemType typeToGet)
    {
        // ContainsKey guards the indexer, because indexing a Dictionary with a missing key throws
        // KeyNotFoundException. An unknown type therefore comes back as null instead of an
        // exception, and callers must check for null before using the result. With the Bottle
        // family, for instance, Get(ItemType.Bottle_08) returns the stored definition, while a
        // type with no entry returns null.
        return itemDefinitions.ContainsKey(typeToGet) ? itemDefinitions[typeToGet] : null;
    }
}
