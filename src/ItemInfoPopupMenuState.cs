/// <summary>
/// Opening data for the item info popup: the merge chain, the chosen item and its chain index, all
/// fixed at construction. A negative action returns to the previous menu.
/// </summary>
public class ItemInfoPopupMenuState : IMenuState
{
    public MergeChainDefinition mergeChain;
    public ItemType             itemType;
    public int                  selectedLevel;

    public ItemInfoPopupMenuState(MergeChainDefinition mergeChain, ItemType itemType)
    {
        this.mergeChain = mergeChain;
        this.itemType = itemType;
        this.selectedLevel = mergeChain.GetItemIndex(itemType);
    }

    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
