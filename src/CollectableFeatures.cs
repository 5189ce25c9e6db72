/// <summary>
/// Read-only record of whether an item can be collected and which calculator prices it;
/// NoCollectable carries a null calculator.
/// </summary>
public class CollectableFeatures
{
    public static readonly CollectableFeatures NoCollectable = new CollectableFeatures(false, null);

    public readonly bool collectable;
    public readonly ICalculateCollectValue collectCalculator;

    public CollectableFeatures(bool isCollectable, ICalculateCollectValue calculateCollect)
    {
        collectable = isCollectable;
        collectCalculator = calculateCollect;
    }
}
