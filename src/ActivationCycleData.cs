/*
 * Tracks a producer's progress as a cycle number plus an activation count within that cycle. Both
 * private fields carry JsonProperty, so Newtonsoft.Json stores and restores them, and the cycle
 * formulas query and advance this state.
 */
using Newtonsoft.Json;

public class ActivationCycleData
{
    [JsonProperty]
    private int currentCycleNumber;
    [JsonProperty]
    private int activationInCurrentCycle;

    public ActivationCycleData()
    {
        this.currentCycleNumber = 0;
        this.activationInCurrentCycle = 0;
    }

    public int GetCurrentCycleNumber()
    {
        return this.currentCycleNumber;
    }
    
    public int GetActivationInCurrentCycle()
    {
        return this.activationInCurrentCycle;
    }

    /// <summary>
    /// A cycleMax of 0 never allows activation.
    /// </summary>
    public bool CanStillActivate(int cycleMax)
    {
        if (cycleMax == -1)
            return true;
        
        return this.currentCycleNumber < cycleMax;
    }

    public bool HasNotActivatedAnythingYet()
    {
        return this.currentCycleNumber == 0 && this.activationInCurrentCycle == 0;
    }

    /// <summary>
    /// A value of -1 freezes progress. Example with activationMax 2: (0,0) → (0,1) → (1,0). A count
    /// already above activationMax is left as is, and the cycle never advances.
    /// </summary>
    public void MoveToNext(int activationMax)
    {
        if (activationMax == -1)
            return;
        
        if (this.activationInCurrentCycle < activationMax)
        {
            this.activationInCurrentCycle++;
        }

        if (this.activationInCurrentCycle == activationMax)
        {
            this.currentCycleNumber++;
            this.activationInCurrentCycle = 0;
        }
    }

    /// <summary>
    /// Returns whichever is less far along: the lower cycle, or the same cycle with fewer
    /// activations. On a tie the second is returned.
    /// </summary>
    public static ActivationCycleData GetBetter(ActivationCycleData activationCycleData1, ActivationCycleData activationCycleData2)
    {
        if (activationCycleData1.currentCycleNumber < activationCycleData2.currentCycleNumber)
        {
            return activationCycleData1;
        }

        if (activationCycleData1.currentCycleNumber == activationCycleData2.currentCycleNumber &&
            activationCycleData1.activationInCurrentCycle < activationCycleData2.activationInCurrentCycle)
        {
            return activationCycleData1;
        }

        return activationCycleData2;
    }
}
