/// <summary>
/// Identifies every task spot on the estate. Values fall in explicit blocks: the first counts up
/// from None at 0 to DrivewayUnlockNextArea at 26, right garden spots start at 200, and two
/// merge-goal entries sit alone at 300 and 400.
/// </summary>
public enum HotspotId
{
    None,
    GarageMergeGrid,
    DrivewayRemoveTrash1,
    DrivewayRemoveTree,
    DrivewayRemoveLeaves1,
    DrivewayRemoveGrass,
    DrivewayRemoveLeaves2,
    DrivewayPrepareFlowerbed1,
    DrivewayPlantFlower1,
    DrivewayPrepareFlowerbed2,
    DrivewayPlantFlower2,
    DrivewayStatueRemoveBranches,
    DrivewayStatueRemoveWoodClutter,
    MansionStairsRemoveTrash,
    MansionStairsMansionDoor,
    /// <summary>
    /// GardenRight1_Area1 and GardenRight1_Area2 hold 15 and 16 in the first block, apart from the
    /// later right garden block.
    /// </summary>
    GardenRight1_Area1,
    GardenRight1_Area2,
    DrivewayRemoveTrash2,
    DrivewayRemoveTrash3,
    Area1_Flower1,
    DrivewayGateRemoveLongGrass,
    DrivewayGateRemoveFallenTree,
    DrivewayGateRemoveGroundDirt,
    DrivewayGateClearMansionSign,
    DrivewayGateClearedMansionSign,
    DrivewayStatueRemoveTarpaulin,
    DrivewayUnlockNextArea,
    /// <summary>
    /// The explicit 200 restarts numbering; members below follow as 201, 202 and so on up to
    /// GardenRightPlaceBenches at 232, so an insertion inside this block shifts every later value.
    /// </summary>
    GardenRightStairsRemoveWood = 200,
    GardenRightStairsRemoveOvergrownBushes,
    GardenRightStairsRemoveLeaves,
    GardenRightTopCornerRemoveOvergrownBushes,
    GardenRightTopCornerRemoveWood,
    GardenRightTopCornerRemoveLeaves,
    GardenRightLeftCornerRemoveOvergrownBushes,
    GardenRightLeftCornerRemoveLeaves,
    GardenRightFountainRemoveGrassAndOvergrownBushes,
    GardenRightFountainRemoveWater,
    GardenRightRightCornerRemoveOvergrownBushes,
    GardenRightRightCornerRemoveTree,
    GardenRightRightCornerRemoveLeaves,
    GardenRightBottomCornerRemoveLeaves,
    GardenRightGardenGateFixGate,
    GardenRightGardenGatePlantFlowers,
    GardenRightTopCornerPrepareFlowerbeds,
    GardenRightLeftCornerPrepareFlowerbeds,
    GardenRightRightCornerPrepareFlowerbeds,
    GardenRightBottomCornerPrepareFlowerbeds,
    GardenRightTopAndLeftCornersPlantFlowers,
    GardenRightRightCornerPlantFlowers,
    GardenRightBottomCornerPlantFlowers,
    GardenRightFountainPlaceBenches,
    GardenRightTrimBushes,
    GardenRightFountainRemoveOvergrownBushes,
    GardenRightFountainFixBase,
    GardenRightFountainFixFountain,
    GardenRightFountainPlaceTop,
    GardenRightUnlockNextArea1,
    GardenRightUnlockNextArea2,
    GardenRightPlaceLamps,
    GardenRightPlaceBenches,
    /// <summary>
    /// Stands alone at 300; GazeboEntryMergeGoal likewise sits at 400.
    /// </summary>
    MansionSideEntranceEntryMergeGoal = 300,
    GazeboEntryMergeGoal = 400
}
