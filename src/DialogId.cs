/// <summary>
/// Identifies every dialog line or sequence in the game, grouped by story moment, with numbered
/// suffixes for consecutive steps of one sequence. Values are implicit, counting up from None at 0,
/// so inserting a member anywhere shifts the value of every member after it.
/// </summary>
public enum DialogId
{
    None,
    /// <summary>
    /// MapFirstView_01 through _09 take values 1 to 9.
    /// </summary>
    MapFirstView_01,
    MapFirstView_02,
    MapFirstView_03,
    MapFirstView_04,
    MapFirstView_05,
    MapFirstView_06,
    MapFirstView_07,
    MapFirstView_08,
    MapFirstView_09,
    MapGateOpen_01,
    MapGateOpen_02,
    MapGateOpen_03,
    MapGateOpen_04,
    MapGateOpen_05,
    MapFromMansionToGarage_01,
    MapFromMansionToGarage_02,
    MapFromMansionToGarage_03,
    MapFromMansionToGarage_04,
    MapFromMansionToGarage_05,
    /// <summary>
    /// Merge tutorial dialogs start here at value 20.
    /// </summary>
    MergeIntroFirstMerge_01,
    MergeIntroSecondMerge_01,
    MergeIntroThirdMerge_01,
    MergeIntroFirstTap_01,
    MergeIntroTapSpawnMore_01,
    MergeIntroGlovesLevel1Merge_01,
    MergeIntroGlovesLevel2Merge_01,
    MergeIntroGlovesMaxLevel_01,
    FirstMergeGoalHotspotVisible_01,
    FirstMergeGoalMenuOpen_01,
    GetSaw_01,
    GetSawSpawnMoreItems_01,
    GetSawMergeTools1_01,
    GetSawMergeTools2_01,
    GetSawMergeTools3_01,
    GetRidOfTheLog_01,
    AnotherPairOfGlovesNeeded_01,
    AnotherPairOfGlovesNeeded_03,
    AnotherPairOfGlovesFound_01,
    /// <summary>
    /// RoddyAndMaddieFirstConversation_01 to _22 hold values 39 to 60.
    /// </summary>
    RoddyAndMaddieFirstConversation_01,
    RoddyAndMaddieFirstConversation_02,
    RoddyAndMaddieFirstConversation_03,
    RoddyAndMaddieFirstConversation_04,
    RoddyAndMaddieFirstConversation_05,
    RoddyAndMaddieFirstConversation_06,
    RoddyAndMaddieFirstConversation_07,
    RoddyAndMaddieFirstConversation_08,
    RoddyAndMaddieFirstConversation_09,
    RoddyAndMaddieFirstConversation_10,
    RoddyAndMaddieFirstConversation_11,
    RoddyAndMaddieFirstConversation_12,
    RoddyAndMaddieFirstConversation_13,
    RoddyAndMaddieFirstConversation_14,
    RoddyAndMaddieFirstConversation_15,
    RoddyAndMaddieFirstConversation_16,
    RoddyAndMaddieFirstConversation_17,
    RoddyAndMaddieFirstConversation_18,
    RoddyAndMaddieFirstConversation_19,
    RoddyAndMaddieFirstConversation_20,
    RoddyAndMaddieFirstConversation_21,
    RoddyAndMaddieFirstConversation_22,
    /// <summary>
    /// DrivewayGate task dialogs begin at value 61.
    /// </summary>
    DrivewayGateRemoveLongGrass,
    DrivewayGateRemoveFallenTree,
    DrivewayGateRemoveGroundDirt,
    DrivewayGateClearMansionSign,
    /// <summary>
    /// The cleared-sign sequence runs _01 to _19, values 65 to 83.
    /// </summary>
    DrivewayGateClearedMansionSign_01,
    DrivewayGateClearedMansionSign_02,
    DrivewayGateClearedMansionSign_03,
    DrivewayGateClearedMansionSign_04,
    DrivewayGateClearedMansionSign_05,
    DrivewayGateClearedMansionSign_06,
    DrivewayGateClearedMansionSign_07,
    DrivewayGateClearedMansionSign_08,
    DrivewayGateClearedMansionSign_09,
    DrivewayGateClearedMansionSign_10,
    DrivewayGateClearedMansionSign_11,
    DrivewayGateClearedMansionSign_12,
    DrivewayGateClearedMansionSign_13,
    DrivewayGateClearedMansionSign_14,
    DrivewayGateClearedMansionSign_15,
    DrivewayGateClearedMansionSign_16,
    DrivewayGateClearedMansionSign_17,
    DrivewayGateClearedMansionSign_18,
    DrivewayGateClearedMansionSign_19,
    /// <summary>
    /// Shares its name with HotspotId.DrivewayRemoveGrass but not its value: 84 here against 5
    /// there, so a numeric cast between the two enums gives a different member.
    /// </summary>
    DrivewayRemoveGrass,
    DrivewayRemoveLeaves2,
    DrivewayStatueRemoveWoodClutter,
    DrivewayStatueRemoveBranches,
    DrivewayStatueRemoveTarpaulin,
    DrivewayPrepareFlowerbed1,
    DrivewayPlantFlower1,
    MansionDoorHotspotOpened,
    DrivewayStatueHotspotOpened,
    /// <summary>
    /// GardenRightFountain dialogs, values 93 to 96, likewise match HotspotId names whose values
    /// lie between 225 and 228.
    /// </summary>
    GardenRightFountainRemoveOvergrownBushes,
    GardenRightFountainFixBase,
    GardenRightFountainFixFountain,
    GardenRightFountainPlaceTop,
    CanSellItems,
    LeftCharacterSpeechBubbleTransitionOut
}
