/// <summary>
/// Values a collected item at its level number times a fixed factor, in one set currency; level 3
/// with factor 5 gives 15.
/// </summary>
public class LevelBasedCollectValue : ICalculateCollectValue
{
    private readonly int factor;
    private readonly Currencies currency;

    public LevelBasedCollectValue(Currencies currency, int multiplyFactor)
    {
        this.currency = currency;
        factor = multiplyFactor;
    }

    public (Currencies, int) CalculateCollectValue(ItemType itemType)
    {
        return (currency, ItemDefinitions.Get(itemType).levelNumber * factor);
    }
}
