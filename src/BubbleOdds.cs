/*
 * Gives an item type's odds of appearing in a bubble, falling back to zero for any type not found
 * in the table.
 */
using System.Collections.Generic;

public static class BubbleOdds
{
    private static readonly int defaultOddForBubble = 0;
    private static readonly Dictionary<ItemType, int> oddsForBubble =
        new Dictionary<ItemType, int>();

    public static int Get(ItemType itemType)
    {
        if (oddsForBubble.ContainsKey(itemType))
            return oddsForBubble[itemType];
        return defaultOddForBubble;
    }
}
