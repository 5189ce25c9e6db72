/// <summary>
/// Values a collected item in a fixed currency by looking up its level in a table that grows
/// roughly two to threefold per level.
/// </summary>
public class MergeMathBasedCollectValue : ICalculateCollectValue
{
    private readonly Currencies currency;
    private static int[] levelToValueConversion =
        new int[] { 1, 3, 8, 20, 50, 120, 280, 650, 1500, 3500 };

    public MergeMathBasedCollectValue(Currencies currency)
    {
        this.currency = currency;
    }

    public (Currencies, int) CalculateCollectValue(ItemType itemType)
    {
        int index = ItemDefinitions.Get(itemType).levelNumber - 1;
        // Level 1 maps to index 0 and gives 1; levels beyond the table reuse its last entry, so
        // level 12 gives 3500.
        if (index >= levelToValueConversion.Length)
            index = levelToValueConversion.Length - 1;
        return (currency, levelToValueConversion[index]);
    }
}
