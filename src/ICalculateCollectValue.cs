/// <summary>
/// Returns which currency, and how much, collecting an item of a given type yields.
/// </summary>
public interface ICalculateCollectValue
{
    (Currencies, int) CalculateCollectValue(ItemType itemType);
}
