/*
 * Read-only chest settings: whether the item is a chest, its opening time, the price to open it at
 * once, how many loot rolls it grants and a weighted roller built from item/weight pairs.
 */
using System.Collections.Generic;

public class ChestFeatures
{
    public static readonly ChestFeatures NoChest
        = new ChestFeatures(false, 0L, (Currencies.Diamonds, 0), new List<(ItemType, int)>(), 0);

    public readonly bool isChest;
    public readonly long openDurationInMilliseconds;
    public readonly (Currencies, int) fastOpenCost;
    public readonly int howManyToRoll;
    public readonly LootRoller lootRoller;

    public ChestFeatures(bool chest, long duration, (Currencies, int) cost,
        List<(ItemType, int)> itemPairs, int howMany)
    {
        isChest = chest;
        openDurationInMilliseconds = duration;
        fastOpenCost = cost;
        // LootRoller throws on any weight below 1, so bad pairs fail as soon as the chest settings
        // are built.
        lootRoller = new LootRoller(itemPairs);
        howManyToRoll = howMany;
    }
}
