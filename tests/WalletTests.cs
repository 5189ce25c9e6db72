/*
 * Unit tests of the wallet's limits: coins stop at 1000, and spending must cover the full amount,
 * except experience. Tests in this assembly run one at a time.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WalletTests
{
    [Fact]
    public void CoinsStopAtTheLimitAndReportWhatDidNotFit()
    {
        var wallet = new Wallet(900, 0, 0);

        // 900 + 250 overshoots 1000 by 150, which comes back as left.
        var (result, left) = wallet.AddCurrency((Currencies.Coins, 250));

        Assert.Equal(CurrencyAddResult.PartiallyAdded, result);
        Assert.Equal(150, left);
        Assert.Equal(1000, wallet.GetAmountOfCoins());
        Assert.Equal(CurrencyAddResult.AlreadyAtMax, wallet.AddCurrency((Currencies.Coins, 1)).Item1);
    }

    [Fact]
    public void SpendingNeedsTheFullAmountExceptExperience()
    {
        var wallet = new Wallet(30, 5, 10);

        // Coins 30 against 50 give false and the shortfall 20.
        Assert.Equal((false, 20L), wallet.CanAfford((Currencies.Coins, 50)));
        Assert.Equal(CurrencyUsageResult.NotEnough, wallet.TryToUse((Currencies.Diamonds, 11)));
        Assert.Equal(10, wallet.GetAmountOfDiamonds());
        Assert.Equal(CurrencyUsageResult.UsageOk, wallet.TryToUse((Currencies.Diamonds, 10)));
        Assert.Equal(0, wallet.GetAmountOfDiamonds());
        // Using 100 experience with only 5 still reports UsageOk and leaves the 5 untouched.
        Assert.Equal(CurrencyUsageResult.UsageOk, wallet.TryToUse((Currencies.Experience, 100)));
        Assert.Equal(5, wallet.GetAmountOfExperience());
    }
}
