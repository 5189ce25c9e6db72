/*
 * Timing rule for a producer limited to three cycles of two activations each. Delays are in
 * milliseconds. The fill-time estimate picks a first, in-cycle or between-cycle delay from
 * ActivationCycleData, and UpdateActivationCycleData advances it.
 */
using System;

public class ActivateTwoEveryThreeSeconds : IActivationCycle
{
    private static readonly Int64 activationDelay = (Int64)((new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 100)).TotalMilliseconds);
    private static readonly Int64 firstCycleStartDelay = (Int64)(new TimeSpan(hours: 0, minutes: 0, seconds: 1).TotalMilliseconds);
    private static readonly Int64 delayBetweenCycles = (Int64)(new TimeSpan(hours: 0, minutes: 0, seconds: 3).TotalMilliseconds);
    private static readonly Int32 howManyAreGeneratedPerActivation = 2;
    private static readonly Int32 activationsPerCycle = 2;
    private static readonly Int32 howManyCycles = 3;

    public ActivationCycleData GetInitialActivationCycleData()
    {
        return new ActivationCycleData();
    }

    public Int32 HowManyAreGeneratedToStorage()
    {
        return howManyAreGeneratedPerActivation;
    }

    /// <summary>
    /// Trace with boostFactor 1: (0,0) gives start + 1000. After one activation, (0,1) gives start
    /// + 100. After the second, MoveToNext wraps to (1,0) and gives start + 3000. Once the cycle
    /// reaches 3, after six activations in all, CanStillActivate fails and Int64.MaxValue marks
    /// that no further fill is due.
    /// </summary>
    public Int64 CalculateNextEstimatedStorageFillTime(Int64 calculationStartTimestamp, Int64 timeAlreadySpend, ActivationCycleData activationCycleData, float boostFactor)
    {
        if (!activationCycleData.CanStillActivate(howManyCycles))
        {
            return Int64.MaxValue;
        }
        
        if (activationCycleData.HasNotActivatedAnythingYet())
        {
            // Math.Ceiling keeps a boosted delay from rounding down: 1000 × 0.3333 = 333.3 becomes
            // 334.
            return calculationStartTimestamp + (Int64) Math.Ceiling(firstCycleStartDelay * boostFactor) - timeAlreadySpend;
        }
        
        if (activationCycleData.GetActivationInCurrentCycle() > 0)
        {
            return calculationStartTimestamp + (Int64) Math.Ceiling(activationDelay * boostFactor) - timeAlreadySpend;
        }

        else
        {
            return calculationStartTimestamp + (Int64) Math.Ceiling(delayBetweenCycles * boostFactor) - timeAlreadySpend;
        }
    }

    public void UpdateActivationCycleData(ActivationCycleData activationCycleData)
    {
        activationCycleData.MoveToNext(activationsPerCycle);
    }

    public Int64 GetActivationDelay()
    {
        return activationDelay;
    }

    public Int64 GetFirstCycleDelay()
    {
        return firstCycleStartDelay;
    }

    public Int64 GetCycleDelay()
    {
        return delayBetweenCycles;
    }

    public Int32 InitialCycles()
    {
        return howManyCycles;
    }
}
