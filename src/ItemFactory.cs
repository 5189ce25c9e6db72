/// <summary>
/// Builds a MergeItem by passing all four arguments unchanged to its constructor.
/// </summary>
public static class ItemFactory
{
    public static MergeItem CreateItem(
        ItemType itemType, long timestamp, ItemVisibility itemVisibility, bool isInBubble)
    {
        return new MergeItem(itemType, timestamp, itemVisibility, isInBubble);
    }
}
