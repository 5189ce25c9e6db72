/// <summary>
/// Spawn rule that always yields the one item type given at construction, one at a time.
/// </summary>
public class ManualSpawnSingleItem : IActivationSpawn
{
    private readonly ItemType itemTypeToSpawn;

    public ManualSpawnSingleItem(ItemType spawnItem)
    {
        this.itemTypeToSpawn = spawnItem;
    }

    public ItemType GetNextItem()
    {
        return this.itemTypeToSpawn;
    }

    public int HowManyToSpawnAtOnce()
    {
        return 1;
    }
}
