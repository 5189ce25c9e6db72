/*
 * Counts how often an item spawned and was activated. The counts are saved through Json, and
 * merging two items sums both counters into the result.
 */
using Newtonsoft.Json;

public class MergeItemStatistics
{
    [JsonProperty]
    private int timesSpawned;

    [JsonProperty]
    private int timesActivated;

    public MergeItemStatistics()
    {
        timesSpawned = 0;
        timesActivated = 0;
    }

    public MergeItemStatistics(int spawned, int activated)
    {
        timesSpawned = spawned;
        timesActivated = activated;
    }

    /// <summary>
    /// Adds the two inputs' counters, so 2 and 3 spawns give 5.
    /// </summary>
    public MergeItemStatistics(MergeItemStatistics statistics1, MergeItemStatistics statistics2)
    {
        timesSpawned = statistics1.timesSpawned + statistics2.timesSpawned;
        timesActivated = statistics1.timesActivated + statistics2.timesActivated;
    }

    public void IncreaseTimesSpawned()
    {
        timesSpawned++;
    }

    public int GetTimesSpawned()
    {
        return timesSpawned;
    }

    public void IncreaseTimesActivated()
    {
        timesActivated++;
    }

    public int GetTimesActivated()
    {
        return timesActivated;
    }
}
