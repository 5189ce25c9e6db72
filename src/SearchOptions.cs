/*
 * Describes one search by type and an optional item, while every instance shares one static banned
 * set.
 */
using System.Collections.Generic;

public class SearchOptions
{
    /// <summary>
    /// Keeps the given set by reference and replaces the previous one.
    /// </summary>
    public static void SetBannedSearchItems(HashSet<ItemType> bannedItems)
    {
        bannedSearchItems = bannedItems;
    }
    
    public static HashSet<ItemType> GetBannedSearchItems()
    {
        return bannedSearchItems;
    }

    public SearchOptions(SearchType st, ItemType it = ItemType.None)
    {
        searchType = st;
        itemType = it;
    }

    private static HashSet<ItemType> bannedSearchItems = new HashSet<ItemType>();

    public SearchType searchType;
    public ItemType itemType;
}
