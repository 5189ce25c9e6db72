/// <summary>
/// Names each sound cue the game can play: button clicks, merge and spawn sounds, task-spot
/// clearing and finishing, transitions, unlocking and garden ambience.
/// </summary>
public enum AudioTags
{
    SfxButtonClick01,
    SfxButtonClick02,
    SfxChime01,
    SfxHotSpotClearBranches,
    SfxHotSpotFinishOrdinary,
    SfxHotSpotFinishSpecial,
    SfxHotSpotSawWood,
    SfxHotSpotClearStone,
    SfxHotSpotClearWood,
    SfxHotSpotDig,
    SfxHotSpotRake,
    /// <summary>
    /// SfxMerge01 to SfxMerge08 hold implicit values 11 through 18.
    /// </summary>
    SfxMerge01,
    SfxMerge02,
    SfxMerge03,
    SfxMerge04,
    SfxMerge05,
    SfxMerge06,
    SfxMerge07,
    SfxMerge08,
    SfxMergeBox01,
    SfxMergeBoxMulti01,
    SfxMergeBoxMulti02,
    SfxMergeSpawnAuto,
    SfxMergeSpawnManual,
    SfxOpenDoorOld,
    SfxTransitionMergeClose,
    SfxTransitionMergeOpen,
    SfxUnlock,
    SfxMergeSweep,
    SfxHotSpotTrim,
    AmbienceGarden
}
