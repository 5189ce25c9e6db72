/// <summary>
/// Starting amounts of coins and diamonds for a new game.
/// </summary>
public static class StartupValues
{
  public static readonly long coinsAtStart = 100;
  public static readonly long diamondsAtStart = 20;
}
