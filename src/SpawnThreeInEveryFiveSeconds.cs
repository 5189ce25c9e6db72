/*
 * Uses the same timing logic with fixed values, each scaled by the boost: 1000 ms before anything
 * has spawned, 500 ms while the record reports spawns in the current cycle, and 5000 ms otherwise.
 * The caller owns the SpawnCycleData, reads the next fill time, then calls UpdateSpawnCycleData
 * after each spawn.
 */
using System;

public class SpawnThreeInEveryFiveSeconds : ISpawnCycle
{
	/// <summary>
	/// TimeSpan(0,0,0,0,500) is zero days, hours, minutes and seconds plus 500 milliseconds.
	/// </summary>
	private static readonly long spawnDelay = (long)new TimeSpan(0, 0, 0, 0, 500).TotalMilliseconds;
	private static readonly long firstCycleStartDelay = (long)new TimeSpan(0, 0, 1).TotalMilliseconds;
	private static readonly long delayBetweenCycles = (long)new TimeSpan(0, 0, 5).TotalMilliseconds;
	private static readonly int howManyAreGeneratedPerSpawn = 1;

	/// <summary>
	/// Passed to MoveToNext as the cycle length, while howManyCycles is the limit that
	/// CanStillSpawn checks.
	/// </summary>
	private static readonly int spawnAmountInCycle = 3;
	private static readonly int howManyCycles = 2;

	public SpawnThreeInEveryFiveSeconds()
	{
	}

	public SpawnCycleData GetInitialSpawnCycleData() => new SpawnCycleData();

	public long CalculateNextEstimatedStorageFillTime(long calculationStartTimestamp, long timeAlreadySpend,
		SpawnCycleData spawnCycleData, float boostFactor)
	{
		if (!spawnCycleData.CanStillSpawn(howManyCycles))
		{
			return long.MaxValue;
		}

		if (spawnCycleData.HasNotSpawnedAnythingYet())
		{
			return calculationStartTimestamp + (long)Math.Ceiling(firstCycleStartDelay * boostFactor) -
			       timeAlreadySpend;
		}

		if (spawnCycleData.GetSpawnInCurrentCycle() > 0)
		{
			return calculationStartTimestamp + (long)Math.Ceiling(spawnDelay * boostFactor) - timeAlreadySpend;
		}

		return calculationStartTimestamp + (long)Math.Ceiling(delayBetweenCycles * boostFactor) - timeAlreadySpend;
	}

	public void UpdateSpawnCycleData(SpawnCycleData spawnCycleData)
	{
		spawnCycleData.MoveToNext(spawnAmountInCycle);
	}

	public long GetSpawnDelay()
	{
		return spawnDelay;
	}

	public long GetFirstCycleDelay()
	{
		return firstCycleStartDelay;
	}

	public long GetCycleDelay()
	{
		return delayBetweenCycles;
	}

	public int HowManyAreGeneratedToStorage()
	{
		return howManyAreGeneratedPerSpawn;
	}

	public int InitialCycles()
	{
		return howManyCycles;
	}
}
