/*
 * Timing rule for a producer that runs without end. All delays are in milliseconds.
 * CalculateNextEstimatedStorageFillTime picks one of three delays from the cycle progress held in
 * ActivationCycleData, and UpdateActivationCycleData advances that progress after each activation.
 */
using System;

public class ActivateTutorialGardenToolBarrel : IActivationCycle
{
    private static readonly Int64 activationDelay = (Int64)((new TimeSpan(hours: 0, minutes: 0, seconds: 15)).TotalMilliseconds);
    private static readonly Int64 firstCycleStartDelay = (Int64)((new TimeSpan(days: 0, hours: 0, minutes: 0, seconds: 0, milliseconds: 500)).TotalMilliseconds);
    private static readonly Int64 delayBetweenCycles = (Int64)((new TimeSpan(hours: 0, minutes: 4, seconds: 0)).TotalMilliseconds);
    private static readonly Int32 howManyAreGeneratedInCycle = 2;
    private static readonly Int32 activationsPerCycle = 10;
    /// <summary>
    /// -1 means no limit: CanStillActivate always returns true for it, so the Int64.MaxValue branch
    /// is never taken here.
    /// </summary>
    private static readonly Int32 howManyCycles = -1;

    public ActivationCycleData GetInitialActivationCycleData()
    {
        return new ActivationCycleData();
    }

    public Int32 HowManyAreGeneratedToStorage()
    {
        return howManyAreGeneratedInCycle;
    }

    /// <summary>
    /// The delay is chosen by state, scaled by boostFactor, rounded up, then time already spent is
    /// subtracted. Trace: fresh data (0,0) gives 500 ms. After one activation, (0,1) gives 15000
    /// ms. After the tenth, MoveToNext wraps to (1,0) and gives 240000 ms. With boostFactor 0.5, a
    /// mid-cycle result is start + 7500 - spent.
    /// </summary>
    public Int64 CalculateNextEstimatedStorageFillTime(Int64 calculationStartTimestamp, Int64 timeAlreadySpend, ActivationCycleData activationCycleData, float boostFactor)
    {
        if (!activationCycleData.CanStillActivate(howManyCycles))
        {
            return Int64.MaxValue;
        }
        
        if (activationCycleData.HasNotActivatedAnythingYet())
        {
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
