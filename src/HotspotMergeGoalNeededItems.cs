/// <summary>
/// Lists the item types a merge goal needs, with a count for each, as parallel arrays where
/// amounts[i] belongs to items[i].
/// </summary>
public class HotspotMergeGoalNeededItems
{
    public ItemType[] items;
    public int[] amounts;
    
    public HotspotMergeGoalNeededItems(ItemType neededItem, int neededAmount)
    {
        items = new ItemType[]{ neededItem};
        amounts = new int[]{ neededAmount};
    }
    
    public HotspotMergeGoalNeededItems(ItemType neededItem1, int neededAmount1, ItemType neededItem2, int neededAmount2)
    {
        items = new ItemType[]{ neededItem1, neededItem2};
        amounts = new int[]{ neededAmount1, neededAmount2};
    }
    
    /// <summary>
    /// Throws on null, empty or unequal-length arrays before storing anything; the caller's arrays
    /// are kept by reference, so later changes to them show here.
    /// </summary>
    public HotspotMergeGoalNeededItems(ItemType[] neededItems, int[] neededAmounts)
    {
        if (neededItems == null)
        {
            throw new System.ArgumentNullException("neededItems");
        }

        if (neededItems.Length < 1)
        {
            throw new System.ArgumentException("neededItems must have some value(s)!");
        }
        
        if (neededAmounts == null)
        {
            throw new System.ArgumentNullException("neededAmounts");
        }
        
        if (neededAmounts.Length < 1)
        {
            throw new System.ArgumentException("neededAmounts must have some value(s)");
        }

        if (neededAmounts.Length != neededItems.Length)
        {
            throw new System.ArgumentException("Amounts of neededItems and neededAmounts do NOT match!");
        }
        
        items = neededItems;
        amounts = neededAmounts;
    }
}
