/*
 * Tutorial barrel producer: the first 22 calls return a scripted list, and after that picks are
 * weighted random, with gloves at 12 and tools at 88 out of 100.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class TutorialGardenToolBarrelSpawn : ManualSpawnRandomItem
{
    /// <summary>
    /// Static, so all instances share one position; ResetCurrentIndex rewinds it for every
    /// instance.
    /// </summary>
    [JsonProperty]
    private static int currentIndex = 0;

    private static readonly List<ItemType> spawns = new List<ItemType>
    {
        ItemType.GardenTools_01,
        ItemType.GardenGloves_01,
        ItemType.GardenTools_01,
        ItemType.GardenTools_01,
        ItemType.GardenGloves_01,
        
        ItemType.GardenTools_01,
        ItemType.GardenGloves_01,
        ItemType.GardenToolBarrel_01,
        ItemType.GardenGloves_01,
        ItemType.GardenTools_01,
        
        ItemType.GardenTools_01,
        ItemType.GardenTools_01,
        ItemType.Drawer_01,
        ItemType.GardenGloves_01,
        ItemType.GardenTools_01,
        
        ItemType.GardenGloves_01,
        ItemType.GardenTools_01,
        ItemType.GardenTools_01,
        ItemType.GardenGloves_01,
        ItemType.GardenTools_01,
        
        ItemType.GardenTools_01,
        ItemType.GardenTools_01
    };
    
    /// <summary>
    /// A roll of 0–11 gives gloves, and 12–99 gives tools.
    /// </summary>
    private static readonly List<(ItemType, int)> oddsList = new List<(ItemType, int)>()
    {
        (ItemType.GardenGloves_01, 12),
        (ItemType.GardenTools_01, 88),
    };

    public TutorialGardenToolBarrelSpawn()
    {
        this.SetOddsList(oddsList);
    }

    public void ResetCurrentIndex()
    {
        currentIndex = 0;
    }

    /// <summary>
    /// Example: the eighth call returns GardenToolBarrel_01 and the thirteenth returns Drawer_01.
    /// From the twenty-third call on, the base weighted draw is used.
    /// </summary>
    public override ItemType GetNextItem()
    {
        if (currentIndex >= spawns.Count)
        {
            return base.GetNextItem();
        }

        var result = spawns[currentIndex];
        currentIndex++;
        return result;
    }
}
