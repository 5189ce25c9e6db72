/*
 * The saved state of one chest: its opening countdown and, once opened, the loot still inside.
 * Times are absolute Unix milliseconds; the end time follows the same rule as decay in MergeItem:
 * start + ceil(duration × multiplier) − time already banked under earlier multipliers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public class ChestState
{
    [JsonProperty]
    private bool openingStarted;

    [JsonProperty]
    private bool countdownForceCompleted;

    [JsonProperty]
    private long openStartTime;

    [JsonProperty]
    private long scaledOpenDuration;

    [JsonProperty]
    private long relativeTimeSpendOnOpen;

    [JsonProperty]
    private long estimatedEndTime = long.MaxValue;

    /// <summary>
    /// Null until the chest is opened and filled; then the loot still to take, in order.
    /// </summary>
    [JsonProperty]
    private List<ItemType> loot;

    public void StartChestOpenCountdown(long currentTime, long openDuration, float timeMultiplier)
    {
        openingStarted = true;
        openStartTime = currentTime;
        relativeTimeSpendOnOpen = 0;
        CalculateEstimatedOpenEndTime(openDuration, timeMultiplier);
    }

    public void CalculateEstimatedOpenEndTime(long openDuration, float multiplier)
    {
        if (!openingStarted)
        {
            return;
        }

        scaledOpenDuration = (long)Math.Ceiling(openDuration * multiplier);
        estimatedEndTime = openStartTime + scaledOpenDuration - relativeTimeSpendOnOpen;
    }

    public void IncreaseRelativeTimeSpendOnOpen(long time)
    {
        if (openingStarted)
        {
            relativeTimeSpendOnOpen += time;
        }
    }

    public long GetEstimatedEndTime()
    {
        return estimatedEndTime;
    }

    public bool HasOpeningStarted()
    {
        return openingStarted;
    }

    public bool IsReadyForOpen(long currentTime)
    {
        return openingStarted && (countdownForceCompleted || currentTime >= estimatedEndTime);
    }

    /// <summary>
    /// Ends the countdown at once, as paying the fast-open cost does.
    /// </summary>
    public void ForceCompleteCountdown()
    {
        openingStarted = true;
        countdownForceCompleted = true;
    }

    public void OpenAndFillRewards(List<ItemType> rewards)
    {
        loot = new List<ItemType>(rewards);
    }

    public bool IsReadyForLooting()
    {
        return loot != null && loot.Count > 0;
    }

    public int GetLootCount()
    {
        return loot?.Count ?? 0;
    }

    /// <summary>
    /// Takes the next loot item out of the chest.
    /// </summary>
    public ItemType GetNextLoot()
    {
        if (!IsReadyForLooting())
        {
            return ItemType.None;
        }

        var next = loot[0];
        loot.RemoveAt(0);
        return next;
    }

    /// <summary>
    /// The full cost before opening starts, nothing once the chest is ready, and in between the
    /// share of the cost for the share of the opening time still left, rounded up. Example: cost
    /// 10, 600000 ms to open, 150000 ms left gives 3.
    /// </summary>
    public (Currencies, int) CalculateFastOpenCost(long time, (Currencies, int) fastOpenCost)
    {
        if (!openingStarted)
        {
            return fastOpenCost;
        }

        if (IsReadyForOpen(time) || scaledOpenDuration <= 0)
        {
            return (fastOpenCost.Item1, 0);
        }

        double share = Math.Min(1.0, (double)(estimatedEndTime - time) / scaledOpenDuration);
        return (fastOpenCost.Item1, (int)Math.Ceiling(fastOpenCost.Item2 * share));
    }
}
