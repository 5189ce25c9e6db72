/// <summary>
/// What a currency button charges, with Time alongside coins and diamonds.
/// </summary>
public enum CurrencyButtonCurrency
{
    None,
    Coins,
    Diamonds,
    Time
}
