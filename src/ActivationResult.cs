/// <summary>
/// Outcome an item activation reports, from no effect through adding items to collection.
/// </summary>
public enum ActivationResult
{
    Nothing,
    ItemAdded,
    ItemAddedAndRemoved,
    Collected
}
