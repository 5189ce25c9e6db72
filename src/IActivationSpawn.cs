/// <summary>
/// Supplies the next item an activation produces and how many at once.
/// </summary>
public interface IActivationSpawn
{
    ItemType GetNextItem();
    int HowManyToSpawnAtOnce();
}
