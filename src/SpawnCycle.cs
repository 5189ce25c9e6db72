/*
 * Works out when the next spawned item should land in storage, using fixed delays set per instance
 * and a SpawnCycleData record that the caller owns and passes in.
 * CalculateNextEstimatedStorageFillTime only reads that record, and UpdateSpawnCycleData advances
 * it. A caller therefore computes a time, spawns once it has passed, and then advances the record
 * before asking again.
 */
using System;

public class SpawnCycle : ISpawnCycle
{
	private readonly long spawnDelay;
	private readonly long firstCycleStartDelay;
	private readonly long delayBetweenCycles;
	private readonly int howManyAreGeneratedPerSpawn;
	private readonly int spawnAmountInCycle;
	private readonly int howManyCycles;

	public SpawnCycle(long firstCycleStartDelay, int spawnAmountInCycle, int howManyAreGeneratedInCycle,
		long spawnDelay, long delayBetweenCycles, int howManyCycles)
	{
		this.firstCycleStartDelay = firstCycleStartDelay;
		this.spawnAmountInCycle = spawnAmountInCycle;
		this.howManyAreGeneratedPerSpawn = howManyAreGeneratedInCycle;
		this.spawnDelay = spawnDelay;
		this.delayBetweenCycles = delayBetweenCycles;
		this.howManyCycles = howManyCycles;
	}

	public SpawnCycleData GetInitialSpawnCycleData() => new SpawnCycleData();

	/// <summary>
	/// Picks one of three delays from the record's state, scales it by boostFactor, rounds up and
	/// subtracts the time already spent; for example spawnDelay 500, boost 0.5, start 1000 and
	/// spent 100 give 1000 + 250 - 100 = 1150.
	/// </summary>
	public long CalculateNextEstimatedStorageFillTime(long calculationStartTimestamp, long timeAlreadySpend,
		SpawnCycleData spawnCycleData, float boostFactor)
	{
		if (!spawnCycleData.CanStillSpawn(howManyCycles))
		{
			// long.MaxValue means no further fill is scheduled.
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
