/// <summary>
/// A spawning rule that always yields the one item type given at construction, one item at a time.
/// </summary>
public class AutoSpawnSingleItem : ISpawningSpawn
{
	private readonly ItemType itemTypeToSpawn;

	public AutoSpawnSingleItem(ItemType spawnItem)
	{
		itemTypeToSpawn = spawnItem;
	}

	public ItemType GetNextItem() => itemTypeToSpawn;

	public int HowManyToSpawnAtOnce() => 1;
}
