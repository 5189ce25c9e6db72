/*
 * Works out when the next activation unit should land in storage, using fixed delays set per
 * instance; the activation side of SpawnCycle. The caller owns the ActivationCycleData record:
 * CalculateNextEstimatedStorageFillTime only reads it and UpdateActivationCycleData advances it.
 */
using System;

public class ActivationCycle : IActivationCycle
{
	private readonly long activationDelay;
	private readonly long firstCycleStartDelay;
	private readonly long delayBetweenCycles;
	private readonly int howManyAreGeneratedPerActivation;
	private readonly int activationAmountInCycle;
	private readonly int howManyCycles;

	public ActivationCycle(long firstCycleStartDelay, int amountInCycle, int howManyAreGeneratedInCycle,
		long delay, long delayBetweenCycles, int howManyCycles)
	{
		this.firstCycleStartDelay = firstCycleStartDelay;
		this.activationAmountInCycle = amountInCycle;
		this.howManyAreGeneratedPerActivation = howManyAreGeneratedInCycle;
		this.activationDelay = delay;
		this.delayBetweenCycles = delayBetweenCycles;
		this.howManyCycles = howManyCycles;
	}

	public ActivationCycleData GetInitialActivationCycleData() => new ActivationCycleData();

	/// <summary>
	/// Picks the first, in-cycle or between-cycle delay from the record, scales it by boostFactor,
	/// rounds up and subtracts the time already spent; long.MaxValue once no cycle is left.
	/// </summary>
	public long CalculateNextEstimatedStorageFillTime(long calculationStartTimestamp, long timeAlreadySpend,
		ActivationCycleData activationCycleData, float boostFactor)
	{
		if (!activationCycleData.CanStillActivate(howManyCycles))
		{
			return long.MaxValue;
		}

		if (activationCycleData.HasNotActivatedAnythingYet())
		{
			return calculationStartTimestamp + (long)Math.Ceiling(firstCycleStartDelay * boostFactor) -
			       timeAlreadySpend;
		}

		if (activationCycleData.GetActivationInCurrentCycle() > 0)
		{
			return calculationStartTimestamp + (long)Math.Ceiling(activationDelay * boostFactor) - timeAlreadySpend;
		}

		return calculationStartTimestamp + (long)Math.Ceiling(delayBetweenCycles * boostFactor) - timeAlreadySpend;
	}

	public void UpdateActivationCycleData(ActivationCycleData activationCycleData)
	{
		activationCycleData.MoveToNext(activationAmountInCycle);
	}

	public long GetActivationDelay()
	{
		return activationDelay;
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
		return howManyAreGeneratedPerActivation;
	}

	public int InitialCycles()
	{
		return howManyCycles;
	}
}
