/// <summary>
/// Supplies the next spawned item and how many spawn at once.
/// </summary>
public interface ISpawningSpawn
{
    ItemType GetNextItem();
    int HowManyToSpawnAtOnce();
}
