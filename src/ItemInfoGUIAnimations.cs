/// <summary>
/// Events of an item info frame's state machine: a discovered level shows its item, an
/// undiscovered one its silhouette.
/// </summary>
public static class ItemInfoGUIAnimations
{
    public static readonly string discoveredItemStateName = "Discovered";
    public static readonly string notDiscoveredItemStateName = "NotDiscovered";
}
