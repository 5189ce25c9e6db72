/*
 * Picks a random item with chance proportional to its weight: the constructor lays the weights end
 * to end as inclusive integer ranges, and RollLoot draws a number below their total and returns
 * the item whose range holds it.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class LootRoller
{
    private readonly List<(int min, int max, ItemType i)> lootRollList =
        new List<(int min, int max, ItemType i)>();
    private readonly int totalWeight;

    public LootRoller(List<(ItemType, int)> items)
    {
        if (items.Exists(item => item.Item2 < 1))
            throw new Exception("All the item weights should be at least 1!");

        int start = 0;
        for (int i = 0; i < items.Count; i++)
        {
            // Each range ends one before the next starts; weights 3 and 2 give ranges 0-2 and 3-4,
            // and a totalWeight of 5.
            int newStart = start + items[i].Item2 - 1;
            lootRollList.Add((start, newStart, items[i].Item1));
            start = newStart + 1;
        }
        totalWeight = start;
    }

    public ItemType RollLoot(System.Random rng)
    {
        // The upper bound of Next is exclusive, so values run from 0 to totalWeight - 1 and each
        // falls in exactly one range.
        int randomValue = rng.Next(0, totalWeight);
        foreach ((int min, int max, ItemType i) in lootRollList)
        {
            if (min <= randomValue && randomValue <= max)
            {
                return i;
            }
        }
        // Reached only with an empty item list: totalWeight is 0, Next(0, 0) returns 0, and no
        // range matches.
        return ItemType.None;
    }

    public string DebugPrintLoots()
    {
        var sb = new StringBuilder();
        foreach ((int min, int max, ItemType i) in lootRollList)
        {
            int weight = max - min + 1;
            // With weights 3 and 2, the first entry shows 60.00 % and the second 40.00 %.
            float percentage = 100f * weight / totalWeight;
            sb.AppendLine($"{min} - {max}: {i} -- weight: {weight} probability: {percentage.ToString("0.00")} %");
        }
        return sb.ToString();
    }
}
