/*
 * Holds the player's coins, experience, screws and diamonds and saves them as JSON. Only coins
 * have a ceiling: AddCurrency stops at coinsMax and returns the part it could not add, while the
 * other currencies grow without a limit. CanAfford reports the shortfall without changing
 * anything; TryToUse subtracts only when the balance covers the cost, and it never subtracts
 * experience. Any currency that is not coins, experience or screws is handled as diamonds.
 */
using System;
using Newtonsoft.Json;

public class Wallet
{
  private static readonly int currentSaveFormat = 1;

  [JsonProperty]
  private long experience = 0;
  
  [JsonProperty]
  private long screws = 0;
  
  /// <summary>
  /// A new wallet starts with 100 coins, 30 diamonds, no experience and no screws, and can hold up
  /// to 1000 coins.
  /// </summary>
  [JsonProperty]
  private long coins = 100;

  [JsonProperty]
  private long diamonds = 30;
 
  [JsonProperty]
  private long coinsMax = 1000;

  public Wallet()
  {
  
  }

  /// <summary>
  /// The three amounts are coins, experience and diamonds, in the same order as the currency1 to
  /// currency3 labels in PrettyPrint.
  /// </summary>
  public Wallet(long amountOfCurrency1, long amountOfCurrency2, long amountOfCurrency3)
  {
    coins = amountOfCurrency1;
    experience = amountOfCurrency2;
    diamonds = amountOfCurrency3;
  }

  /// <summary>
  /// Returns the outcome with the amount that could not be added. With 900 coins, a ceiling of 1000
  /// and 250 to add, 100 is added and (PartiallyAdded, 150) comes back.
  /// </summary>
  public (CurrencyAddResult, long) AddCurrency((Currencies, long) add)
  {
    if (add.Item1 == Currencies.Coins)
    {
      // At or above the ceiling nothing is added and the whole amount is handed back.
      if (coins >= coinsMax)
      {
        // Wallet is at max. Can't add.
        return (CurrencyAddResult.AlreadyAtMax, add.Item2);
      }

      if (add.Item2 + coins > coinsMax)
      {
        // Add what we can to reach max.
        long canStillAdd = coinsMax - coins;
        AddCoins(canStillAdd);
        return (CurrencyAddResult.PartiallyAdded, add.Item2 - canStillAdd); // Failed to add some.
      }
      else
      {
        // Add everything.
        AddCoins(add.Item2);
        return (CurrencyAddResult.AllAdded, 0);
      }
    }
    else if (add.Item1 == Currencies.Experience)
    {
      AddExperience(add.Item2);
      return (CurrencyAddResult.AllAdded, 0);
    }
    else if (add.Item1 == Currencies.Screws)
    {
      AddScrews(add.Item2);
      return (CurrencyAddResult.AllAdded, 0);
    }
    else
    {
      AddDiamonds(add.Item2);
      return (CurrencyAddResult.AllAdded, 0);
    }
  }

  /// <summary>
  /// Only coins can be at max; every other currency returns false.
  /// </summary>
  public bool IsWalletAtMax(Currencies currency)
  {
    // Centralize all that try to add CoinsMax.
    if (currency == Currencies.Coins && coins >= coinsMax)
    {
        return true;
    }

    return false;
  }
  
  /// <summary>
  /// Returns true with 0, or false with the missing amount: 30 coins against a cost of 50 gives
  /// (false, 20).
  /// </summary>
  public (bool, long) CanAfford((Currencies, long) cost)
  {
    if (cost.Item1 == Currencies.Coins)
    {
      if (cost.Item2 <= coins)
      {
        return (true, 0);
      }
      else
      {
        return (false, cost.Item2 - coins);
      }
    }
    else if (cost.Item1 == Currencies.Experience)
    {
      if (cost.Item2 <= experience)
      {
        return (true, 0);
      }
      else
      {
        return (false, cost.Item2 - experience);
      }
    }
    else if (cost.Item1 == Currencies.Screws)
    {
      if (cost.Item2 <= screws)
      {
        return (true, 0);
      }
      else
      {
        return (false, cost.Item2 - screws);
      }
    }
    else
    {
      if (cost.Item2 <= diamonds)
      {
        return (true, 0);
      }
      else
      {
        return (false, cost.Item2 - diamonds);
      }
    }
  }

  /// <summary>
  /// Experience is never subtracted, so a cost in experience always returns UsageOk.
  /// </summary>
  public CurrencyUsageResult TryToUse((Currencies, long) cost)
  {
    if (cost.Item1 == Currencies.Coins)
    {
      return TryToUseCoins(cost.Item2);
    }
    else if (cost.Item1 == Currencies.Experience)
    {
      // Dont substract experience. It should start at 0 and only go up.
      return CurrencyUsageResult.UsageOk;
    }
    else if (cost.Item1 == Currencies.Screws)
    {
      return TryToUseScrews(cost.Item2);
    }
    else
    {
      return TryToUseDiamonds(cost.Item2);
    }
  }

  // Coins.
  public long GetAmountOfCoins()
  {
    return coins;
  }
  
  /// <summary>
  /// Adds directly and skips the ceiling, which only AddCurrency enforces.
  /// </summary>
  public void AddCoins(long addAmount)
  {
    coins += addAmount;
  }

  public bool HasEnoughCoins(long howMuchIsNeeded)
  {
    // Do NOT change the wallet!
    return howMuchIsNeeded <= coins;
  }

  public CurrencyUsageResult TryToUseCoins(long howMuchToUse)
  {
    // Check if we can afford it.
    if (HasEnoughCoins(howMuchToUse))
    {
      // Buy it, because we have enough currency.
      coins -= howMuchToUse;
      return CurrencyUsageResult.UsageOk;
    }
    
    return CurrencyUsageResult.NotEnough;
  }

  /// <summary>
  /// Coins already above a lowered limit stay, and AddCurrency then refuses coins until the balance
  /// drops below the limit.
  /// </summary>
  public void SetNewLimitForCoins(long newLimit)
  {
    coinsMax = newLimit;
  }

  public long GetLimitForCoins()
  {
    return coinsMax;
  }
  
  // Experience.
  public long GetAmountOfExperience()
  {
    return experience;
  }

  public void SetAmountOfExperience(long experience)
  {
    // Overwrites the balance, the only way here to lower experience.
    this.experience = experience;
  }

  public void AddExperience(long addAmount)
  {
    experience += addAmount;
  }
  
  // Diamonds.
  public long GetAmountOfDiamonds()
  {
    return diamonds;
  }

  public void AddDiamonds(long addAmount)
  {
    diamonds += addAmount;
  }

  public bool HasEnoughDiamonds(long howMuchIsNeeded)
  {
    // Do NOT change the wallet!
    return howMuchIsNeeded <= diamonds;
  }

  public CurrencyUsageResult TryToUseDiamonds(long howMuchToUse)
  {
    // Check if we can afford it.
    if (HasEnoughDiamonds(howMuchToUse))
    {
      // Buy it, because we have enough currency.
      diamonds -= howMuchToUse;
      return CurrencyUsageResult.UsageOk;
    }
    
    return CurrencyUsageResult.NotEnough;
  }
  
  // Screws.
  public long GetAmountOfScrews()
  {
    return screws;
  }

  public void AddScrews(long addAmount)
  {
    screws += addAmount;
  }
  
  public bool HasEnoughScrews(long howMuchIsNeeded)
  {
    // Do NOT change the wallet!
    return howMuchIsNeeded <= screws;
  }

  public CurrencyUsageResult TryToUseScrews(long howMuchToUse)
  {
    // Check if we can afford it.
    if (HasEnoughScrews(howMuchToUse))
    {
      // Buy it, because we have enough currency.
      screws -= howMuchToUse;
      return CurrencyUsageResult.UsageOk;
    }
    
    return CurrencyUsageResult.NotEnough;
  }
  
  public string PrettyPrint()
  {
    // Screws and the coin ceiling do not appear in this summary.
    return $"currency1: {coins} {Environment.NewLine}" +
           $"currency2: {experience} {Environment.NewLine}" +
           $"currency3: {diamonds}";
  }
}
