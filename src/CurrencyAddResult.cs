/// <summary>
/// Reports how much of an addition fit under a currency's maximum.
/// </summary>
public enum CurrencyAddResult
{
    AlreadyAtMax,
    PartiallyAdded,
    AllAdded
}
