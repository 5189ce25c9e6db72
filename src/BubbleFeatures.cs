/// <summary>
/// Read-only settings for an item that can sit in a timed bubble: how long the bubble lasts, the
/// currency and amount to open it, and the item it becomes.
/// </summary>
public class BubbleFeatures
{
    public readonly long bubbleDuration;
    public readonly (Currencies, int) openCost;
    public readonly ItemType replacementItem;

    public static readonly BubbleFeatures Placeholder
        = new BubbleFeatures(10000L,
            (Currencies.Diamonds, 10), ItemType.Drawer_01);

    public BubbleFeatures(long duration, (Currencies, int) cost, ItemType replacement)
    {
        bubbleDuration = duration;
        openCost = cost;
        replacementItem = replacement;
    }
}
