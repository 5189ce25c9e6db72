/*
 * Tracks a spawner's progress as a cycle number plus a spawn count within that cycle, the spawn
 * side of ActivationCycleData. Both private fields carry JsonProperty, so Newtonsoft.Json stores
 * and restores them, and the spawn cycle formulas query and advance this state.
 */
using Newtonsoft.Json;

public class SpawnCycleData
{
    [JsonProperty]
    private int currentCycleNumber;
    [JsonProperty]
    private int spawnInCurrentCycle;

    public SpawnCycleData()
    {
        this.currentCycleNumber = 0;
        this.spawnInCurrentCycle = 0;
    }

    public int GetCurrentCycleNumber()
    {
        return this.currentCycleNumber;
    }

    public int GetSpawnInCurrentCycle()
    {
        return this.spawnInCurrentCycle;
    }

    /// <summary>
    /// -1 means no limit; a cycleMax of 0 never allows spawning.
    /// </summary>
    public bool CanStillSpawn(int cycleMax)
    {
        if (cycleMax == -1)
            return true;

        return this.currentCycleNumber < cycleMax;
    }

    public bool HasNotSpawnedAnythingYet()
    {
        return this.currentCycleNumber == 0 && this.spawnInCurrentCycle == 0;
    }

    /// <summary>
    /// A value of -1 freezes progress. Example with spawnMax 3: (0,0) → (0,1) → (0,2) → (1,0).
    /// </summary>
    public void MoveToNext(int spawnMax)
    {
        if (spawnMax == -1)
            return;

        if (this.spawnInCurrentCycle < spawnMax)
        {
            this.spawnInCurrentCycle++;
        }

        if (this.spawnInCurrentCycle == spawnMax)
        {
            this.currentCycleNumber++;
            this.spawnInCurrentCycle = 0;
        }
    }

    /// <summary>
    /// Returns whichever is less far along; on a tie the second is returned.
    /// </summary>
    public static SpawnCycleData GetBetter(SpawnCycleData spawnCycleData1, SpawnCycleData spawnCycleData2)
    {
        if (spawnCycleData1.currentCycleNumber < spawnCycleData2.currentCycleNumber)
        {
            return spawnCycleData1;
        }

        if (spawnCycleData1.currentCycleNumber == spawnCycleData2.currentCycleNumber &&
            spawnCycleData1.spawnInCurrentCycle < spawnCycleData2.spawnInCurrentCycle)
        {
            return spawnCycleData1;
        }

        return spawnCycleData2;
    }
}
