/*
 * Toolbox producer with fixed weights out of 100: Tools 60, Screws 20, Radio 20. The override
 * simply forwards to the weighted draw.
 */
using System.Collections.Generic;

public class ToolboxSpawn : ManualSpawnRandomItem
{
    private static List<(ItemType, int)> oddsList = new List<(ItemType, int)>()
    {
        (ItemType.Tools_01, 60),
        (ItemType.Screws_01, 20),
        (ItemType.Radio_01, 20)
    };

    public ToolboxSpawn()
    {
        this.SetOddsList(oddsList);
    }

    public override ItemType GetNextItem()
    {
        return base.GetNextItem();
    }
}
