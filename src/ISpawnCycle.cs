/// <summary>
/// Spawn counterpart of IActivationCycle with the same shape, using a spawn delay and
/// SpawnCycleData in place of the activation ones.
/// </summary>
public interface ISpawnCycle
{
    SpawnCycleData GetInitialSpawnCycleData();
    long CalculateNextEstimatedStorageFillTime(long calculationStartTimestamp, long timeAlreadySpend, SpawnCycleData spawnCycleData, float boostFactor);
    void UpdateSpawnCycleData(SpawnCycleData spawnCycleData);
    long GetSpawnDelay();
    long GetFirstCycleDelay();
    long GetCycleDelay();
    int HowManyAreGeneratedToStorage();
    int InitialCycles();
}
