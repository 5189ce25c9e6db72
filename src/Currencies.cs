/// <summary>
/// Currencies a player holds or earns; None, value 0, means no currency.
/// </summary>
public enum Currencies
{
    None,
    Coins,
    Experience,
    Diamonds,
    Screws
}
