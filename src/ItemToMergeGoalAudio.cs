/*
 * Maps the tool that completes a merge goal to the hotspot sound AudioSpineEventHandler plays; a
 * tool missing from this map logs an error.
 */
using System.Collections.Generic;

public static class ItemToMergeGoalAudio
{
    public static readonly Dictionary<ItemType, AudioTags> definitions = new Dictionary<ItemType, AudioTags>
    {
        { ItemType.GardenTools_03, AudioTags.SfxHotSpotSawWood },
        { ItemType.GardenTools_04, AudioTags.SfxHotSpotRake },
        { ItemType.GardenGloves_03, AudioTags.SfxHotSpotClearBranches }
    };
}
