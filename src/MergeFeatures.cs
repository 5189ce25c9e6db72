/// <summary>
/// Records whether an item merges and into which ItemType; NoMerge pairs false with ItemType.None.
/// </summary>
public class MergeFeatures {
    public readonly bool mergeable;
    public readonly ItemType mergeResultItem;

    public MergeFeatures(bool canBeMerged, ItemType resultType) {
        mergeable = canBeMerged;
        mergeResultItem = resultType;
    }

    public static readonly MergeFeatures NoMerge = new MergeFeatures(false, ItemType.None);
}
