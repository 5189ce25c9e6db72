/*
 * Keeps a static table from hotspot ids to their definitions, plus a reverse lookup over that
 * table. Each entry gives a title key, the merged items a goal needs, and the hotspots that open
 * once it is completed. Together the entries form a graph: chains and branches run from hotspots
 * that nothing opens out to the two entry goals at the far ends. FindLockingParents walks that
 * graph backwards, collecting the hotspots whose completion lists a given one. The table is built
 * once, at type initialization, and each call reads it in place.
 */
using System.Collections.Generic;

/// <summary>
/// Static with no instance state, so every caller reads the same dictionary; since the field is
/// public and not readonly, a change made to it elsewhere is seen by FindLockingParents on its next
/// call. A trace through the graph: DrivewayRemoveGrass opens three hotspots, one of them
/// DrivewayUnlockNextArea. That opens GardenRightStairsRemoveWood, then
/// GardenRightStairsRemoveOvergrownBushes, which branches three ways. Further on,
/// GardenRightRightCornerRemoveTree leads through GardenRightUnlockNextArea1 to
/// MansionSideEntranceEntryMergeGoal, and GardenRightBottomCornerRemoveLeaves leads through
/// GardenRightUnlockNextArea2 to GazeboEntryMergeGoal.
/// </summary>
public static class HotspotDefinitions
{
    /// <summary>
    /// Entries come in four shapes. A lone title string is used by GarageMergeGrid. A title with a
    /// HotspotMergeGoalNeededItems, and optionally an OpenHotspotsAfterCompletion, is the common
    /// case. An integer with an open list is used by the three unlock-area entries, passing 3, 8
    /// and 6. No arguments at all is used by the two entry goals that end the chains. Needed items
    /// are written as item type then count, so (GardenTools_03,1, GardenGloves_03,1) asks for one
    /// of each and (OrangeFlower_06,3) asks for three. The initializer calls Add per entry, so a
    /// repeated key throws during type initialization and makes the whole class unusable.
    /// </summary>
    public static Dictionary<HotspotId, HotspotDefinition> definitions =
        new Dictionary<HotspotId, HotspotDefinition>
    {
            {
                HotspotId.GarageMergeGrid, new HotspotDefinition("GarageMergeGrid")
            },

            {
                HotspotId.DrivewayRemoveTrash1, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayRemoveTree)
                )
            },
            {
                HotspotId.DrivewayRemoveTree, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.MansionStairsRemoveTrash)
                )
            },
            {
                HotspotId.MansionStairsRemoveTrash, new HotspotDefinition(
                    "HotspotTitle_MansionStairs",
                    new HotspotMergeGoalNeededItems(ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.MansionStairsMansionDoor)
                )
            },
             {
                HotspotId.MansionStairsMansionDoor, new HotspotDefinition(
                    "HotspotTitle_MansionDoor",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_06, 1)
                )
            },
            {
                HotspotId.DrivewayGateRemoveLongGrass, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayGateRemoveFallenTree)
                )
            },
            {
                HotspotId.DrivewayGateRemoveFallenTree, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayGateRemoveGroundDirt)
                )
            },
             {
                HotspotId.DrivewayGateRemoveGroundDirt, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayGateClearMansionSign)
                )
            },
            {
                HotspotId.DrivewayGateClearMansionSign, new HotspotDefinition(
                    "HotspotTitle_MansionSign",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05, 1)
                )
            },
            {
                HotspotId.DrivewayRemoveGrass, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayRemoveLeaves2, HotspotId.DrivewayStatueRemoveWoodClutter, HotspotId.DrivewayUnlockNextArea)
                )
            },
            {
                HotspotId.DrivewayRemoveLeaves2, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayRemoveLeaves1)
                )
            },
            {
                HotspotId.DrivewayStatueRemoveWoodClutter, new HotspotDefinition(
                    "HotspotTitle_DrivewayStatue",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayStatueRemoveBranches)
                )
            },
            {
                HotspotId.DrivewayStatueRemoveBranches, new HotspotDefinition(
                    "HotspotTitle_DrivewayStatue",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayStatueRemoveTarpaulin)
                )
            },
            {
                HotspotId.DrivewayStatueRemoveTarpaulin, new HotspotDefinition(
                    "HotspotTitle_DrivewayStatue",
                    new HotspotMergeGoalNeededItems(ItemType.GardenGloves_03,1)
                )
            },
            {
                HotspotId.DrivewayRemoveLeaves1, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayPrepareFlowerbed1)
                )
            },
            {
                HotspotId.DrivewayPrepareFlowerbed1, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayPrepareFlowerbed2, HotspotId.DrivewayPlantFlower1)
                )
            },
            {
                HotspotId.DrivewayPrepareFlowerbed2, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1),
                    new OpenHotspotsAfterCompletion(HotspotId.DrivewayPlantFlower2)
                )
            },
            {
                HotspotId.DrivewayPlantFlower1, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,1)
                )
            },
            {
                HotspotId.DrivewayPlantFlower2, new HotspotDefinition(
                    "HotspotTitle_Driveway",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,1)
                )
            },
            {
                HotspotId.DrivewayUnlockNextArea, new HotspotDefinition(
                    3,
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightStairsRemoveWood)
                )
            },
            {
                HotspotId.GardenRightStairsRemoveWood, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightStairsRemoveOvergrownBushes)
                )
            },
            {
                HotspotId.GardenRightStairsRemoveOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenTools_06,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightStairsRemoveLeaves, HotspotId.GardenRightTopCornerRemoveOvergrownBushes, HotspotId.GardenRightFountainRemoveGrassAndOvergrownBushes)
                )
            },
            {
                HotspotId.GardenRightStairsRemoveLeaves, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTrimBushes)
                )
            },
            {
                HotspotId.GardenRightTopCornerRemoveOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTopCornerRemoveWood)
                )
            },
            {
                HotspotId.GardenRightTopCornerRemoveWood, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTopCornerRemoveLeaves, HotspotId.GardenRightLeftCornerRemoveOvergrownBushes)
                )
            },
            {
                HotspotId.GardenRightTopCornerRemoveLeaves, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTrimBushes, HotspotId.GardenRightTopCornerPrepareFlowerbeds)
                )
            },
            {
                HotspotId.GardenRightLeftCornerRemoveOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightLeftCornerRemoveLeaves, HotspotId.GardenRightRightCornerRemoveOvergrownBushes)
                )
            },
            {
                HotspotId.GardenRightLeftCornerRemoveLeaves, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTrimBushes, HotspotId.GardenRightLeftCornerPrepareFlowerbeds)
                )
            },
            {
                HotspotId.GardenRightRightCornerRemoveOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightRightCornerRemoveTree)
                )
            },
            {
                HotspotId.GardenRightRightCornerRemoveTree, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightRightCornerRemoveLeaves, HotspotId.GardenRightUnlockNextArea1)
                )
            },
            {
                HotspotId.GardenRightRightCornerRemoveLeaves, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTrimBushes, HotspotId.GardenRightRightCornerPrepareFlowerbeds)
                )
            },
            {
                HotspotId.GardenRightRightCornerPrepareFlowerbeds, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightRightCornerPlantFlowers)
                )
            },
            {
                HotspotId.GardenRightRightCornerPlantFlowers, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,2)
                )
            },
            {
                HotspotId.GardenRightTopCornerPrepareFlowerbeds, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTopAndLeftCornersPlantFlowers)
                )
            },
            {
                HotspotId.GardenRightLeftCornerPrepareFlowerbeds, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTopAndLeftCornersPlantFlowers)
                )
            },
            {
                HotspotId.GardenRightFountainRemoveGrassAndOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_06,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightFountainRemoveWater, HotspotId.GardenRightGardenGateFixGate)
                )
            },
            {
                HotspotId.GardenRightFountainRemoveWater, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_02,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightBottomCornerRemoveLeaves, HotspotId.GardenRightFountainRemoveOvergrownBushes)
                )
            },
            {
                HotspotId.GardenRightGardenGateFixGate, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_05,1, ItemType.Tools_07,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightGardenGatePlantFlowers)
                )
            },
            {
                HotspotId.GardenRightGardenGatePlantFlowers, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,1)
                )
            },
            {
                HotspotId.GardenRightTopAndLeftCornersPlantFlowers, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,3)
                )
            },
            {
                HotspotId.GardenRightBottomCornerRemoveLeaves, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightTrimBushes, HotspotId.GardenRightBottomCornerPrepareFlowerbeds, HotspotId.GardenRightUnlockNextArea2)
                )
            },
            {
                HotspotId.GardenRightBottomCornerPrepareFlowerbeds, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_02,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightBottomCornerPlantFlowers)
                )
            },
            {
                HotspotId.GardenRightBottomCornerPlantFlowers, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.OrangeFlower_06,1)
                )
            },
            {
                HotspotId.GardenRightFountainRemoveOvergrownBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_04,1, ItemType.GardenGloves_03,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightFountainFixBase)
                )
            },
            {
                HotspotId.GardenRightFountainFixBase, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_03,1, ItemType.Tools_04,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightFountainFixFountain)
                )
            },
            {
                HotspotId.GardenRightFountainFixFountain, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_05,1),
                    new OpenHotspotsAfterCompletion(HotspotId.GardenRightFountainPlaceTop)
                )
            },
            {
                HotspotId.GardenRightFountainPlaceTop, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.Tools_02,1, ItemType.GardenGloves_03,1)
                )
            },
            {
                HotspotId.GardenRightTrimBushes, new HotspotDefinition(
                    "HotspotTitle_GardenRight",
                    new HotspotMergeGoalNeededItems(ItemType.GardenTools_05,1, ItemType.GardenGloves_03,1)
                )
            },
            {
                HotspotId.GardenRightUnlockNextArea1, new HotspotDefinition(
                    8,
                    new OpenHotspotsAfterCompletion(HotspotId.MansionSideEntranceEntryMergeGoal)
                )
            },
            {
                HotspotId.GardenRightUnlockNextArea2, new HotspotDefinition(
                    6,
                    new OpenHotspotsAfterCompletion(HotspotId.GazeboEntryMergeGoal)
                )
            },
            {
                HotspotId.GazeboEntryMergeGoal, new HotspotDefinition()
            },
            {
                HotspotId.MansionSideEntranceEntryMergeGoal, new HotspotDefinition()
            }
    };

    /// <summary>
    /// Returns the hotspots whose open list names id, the reverse of OpenHotspotsAfterCompletion,
    /// by scanning the whole table on every call with nothing cached. For GardenRightTrimBushes it
    /// returns five ids: the stairs, top-corner, left-corner, right-corner and bottom-corner
    /// leaf-removal hotspots, since each of their open lists names it. For
    /// GardenRightTopAndLeftCornersPlantFlowers it returns the top-corner and left-corner flowerbed
    /// entries. Results follow the dictionary's enumeration order, which Dictionary does not
    /// promise to match the written order.
    /// </summary>
    public static List<HotspotId> FindLockingParents(HotspotId id)
    {
        // An id with no entry gives null, while an id that has an entry but no parent gives an
        // empty list, so callers must tell the two apart. GarageMergeGrid, DrivewayRemoveTrash1,
        // DrivewayGateRemoveLongGrass and DrivewayRemoveGrass take the empty-list path.
        if (!definitions.ContainsKey(id)){
            // Every id named in an open list also has its own key in the table, so a newly added
            // target needs an entry of its own, or looking it up here lands on this null.
            return null;
        }

        // A fresh list on each call, so a caller can change the result without touching the table.
        var lockingParents = new List<HotspotId>();
        // Every entry is checked, id's own included, and parents are not followed further. So only
        // direct parents are found, and a cycle in the graph cannot make the loop run forever.
        foreach (var hotspotDefinition in definitions)
        {
            var hotspotId = hotspotDefinition.Key;
            var hotspotDef = hotspotDefinition.Value;

            // The null check lets a definition with no open list be skipped instead of throwing on
            // ContainsId. Each entry is added at most once even when its list names several
            // hotspots, as DrivewayRemoveGrass's list names three.
            if (hotspotDef.openHotspotsAfterCompletion != null && hotspotDef.openHotspotsAfterCompletion.ContainsId(id))
                lockingParents.Add(hotspotId);
        }
        // Holds no duplicates, since each dictionary key is visited once, and is empty when
        // nothing opens id.
        return lockingParents;
    }
}
