/// <summary>
/// Whether spending a currency succeeded or failed for lack of funds.
/// </summary>
public enum CurrencyUsageResult
{
    NotEnough,
    UsageOk
}
