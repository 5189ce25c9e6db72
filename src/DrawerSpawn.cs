/*
 * Drawer producer: it hands out a fixed 13-item opening sequence, then falls back to weighted
 * random picks from the base class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class DrawerSpawn : ManualSpawnRandomItem
{
    private static List<ItemType> spawns = new List<ItemType>
    {
        ItemType.Flowerpot_01,
        ItemType.Drawer_01,
        ItemType.Flowerpot_01,
        ItemType.Flowerpot_01,
        ItemType.GardenToolBarrel_01,
        ItemType.Drawer_01,
        ItemType.Flowerpot_01,
        ItemType.Flowerpot_01,
        ItemType.Drawer_01,
        ItemType.GardenToolBarrel_01,
        ItemType.Vase_01,
        ItemType.GardenToolBarrel_01,
        ItemType.Vase_01
    };
    
    /// <summary>
    /// Static, so the position in the sequence is shared by every DrawerSpawn and advances once per
    /// call across all of them.
    /// </summary>
    [JsonProperty]
    private static int currentIndex = 0;

    /// <summary>
    /// The weights sum to 100, so a base roll of 0–39 gives Flowerpot, 40–59 Vase, 60–89 the barrel
    /// and 90–99 Drawer.
    /// </summary>
    private static List<(ItemType, int)> oddsList = new List<(ItemType, int)>()
    {
        (ItemType.Flowerpot_01, 40),
        (ItemType.Vase_01, 20),
        (ItemType.GardenToolBarrel_01, 30),
        (ItemType.Drawer_01, 10),
    };

    public DrawerSpawn()
    {
        this.SetOddsList(oddsList);
    }

    public override ItemType GetNextItem()
    {
        if (currentIndex >= spawns.Count)
        {
            return base.GetNextItem();
        }

        var result = DrawerSpawn.spawns[currentIndex];
        currentIndex++;
        return result;
    }
}
