/// <summary>
/// Describes one hotspot's type and the data that type needs, and each constructor fixes the type.
/// No arguments means end of content, a string alone means a merge grid, a title with needed items
/// means a merge goal, and a level with follow-ups means an unlock area.
/// </summary>
public class HotspotDefinition
{
    public HotspotType hotspotType;
    public HotspotMergeGoalNeededItems neededItems;
    public OpenHotspotsAfterCompletion openHotspotsAfterCompletion;
    public string titleId;
    /// <summary>
    /// HotspotController compares the player level against this only for unlock areas; the other
    /// constructors set -1.
    /// </summary>
    public int playerLevelRequirement; // -1 = NOT in --use--

    /// <summary>
    /// This initializer runs for every constructor, and none of them changes it.
    /// </summary>
    public ItemType rewardItem = ItemType.Experience_01;

    public HotspotDefinition()
    {
        hotspotType = HotspotType.EndOfContent;
        neededItems = null;
        openHotspotsAfterCompletion = null;
        titleId = string.Empty;
        playerLevelRequirement = -1;
    }
    
    public HotspotDefinition(string gridId)
    {
        hotspotType = HotspotType.MergeGrid;
        neededItems = null;
        openHotspotsAfterCompletion = null;
        titleId = string.Empty;
        playerLevelRequirement = -1;
    }

    public HotspotDefinition(string titleId, HotspotMergeGoalNeededItems items, OpenHotspotsAfterCompletion afterCompletionHotspots = null)
    {
        hotspotType = HotspotType.MergeGoal;
        this.titleId = titleId;
        neededItems = items;
        openHotspotsAfterCompletion = afterCompletionHotspots;
        playerLevelRequirement = -1;
    }
    
    public HotspotDefinition(int playerLevelRequirement, OpenHotspotsAfterCompletion openHotspots)
    {
        hotspotType = HotspotType.UnlockArea;
        this.playerLevelRequirement = playerLevelRequirement;
        neededItems = null;
        openHotspotsAfterCompletion = openHotspots;
        titleId = string.Empty;
    }
}
