/// <summary>
/// Contract for an item's timed activation cycle: supplies initial cycle data, delays and storage
/// counts, updates that data, and estimates the next storage-fill time under a boost factor.
/// </summary>
public interface IActivationCycle
{
    ActivationCycleData GetInitialActivationCycleData();
    long CalculateNextEstimatedStorageFillTime(long calculationStartTimestamp, long timeAlreadySpend, ActivationCycleData activationCycleData, float boostFactor);
    void UpdateActivationCycleData(ActivationCycleData activationCycleData);
    long GetActivationDelay();
    long GetFirstCycleDelay();
    long GetCycleDelay();
    int HowManyAreGeneratedToStorage();
    int InitialCycles();
}
