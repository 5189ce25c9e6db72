/*
 * Holds the ids of hotspots to try to activate when a hotspot completes; HotspotController walks
 * hotspotsToOpen for each completion, and the constructors take zero to four ids.
 */
using System;


public class OpenHotspotsAfterCompletion
{
    public HotspotId[] hotspotsToOpen;
    
    /// <summary>
    /// An empty array rather than null, so iterating over it simply does nothing.
    /// </summary>
    public OpenHotspotsAfterCompletion()
    {
        hotspotsToOpen = new HotspotId[0];
    }

    public OpenHotspotsAfterCompletion(HotspotId hotspotId)
    {
        hotspotsToOpen = new HotspotId[] {hotspotId};
    }

    public OpenHotspotsAfterCompletion(HotspotId hotspotId1, HotspotId hotspotId2)
    {
        hotspotsToOpen = new HotspotId[] {hotspotId1, hotspotId2};
    }

    public OpenHotspotsAfterCompletion(HotspotId hotspotId1, HotspotId hotspotId2, HotspotId hotspotId3)
    {
        hotspotsToOpen = new HotspotId[] {hotspotId1, hotspotId2, hotspotId3};
    }

    public OpenHotspotsAfterCompletion(HotspotId hotspotId1, HotspotId hotspotId2, HotspotId hotspotId3, HotspotId hotspotId4)
    {
        hotspotsToOpen = new HotspotId[] {hotspotId1, hotspotId2, hotspotId3, hotspotId4};
    }


    public bool ContainsId(HotspotId hotspotId)
    {        
        // Linear search comparing the enum values for equality.
        return Array.Exists(hotspotsToOpen, item => item == hotspotId);
    }
}
