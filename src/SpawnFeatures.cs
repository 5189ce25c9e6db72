/// <summary>
/// Holds an item's spawning settings: whether it spawns, what it spawns, in which style, on which
/// cycle and how many it can store. The ItemType constructor wraps the type in a new
/// AutoSpawnSingleItem, while the other constructor keeps any ISpawningSpawn as given. NoSpawn uses
/// the first constructor with ItemType.None, so its spawn is not null, though its spawnCycle is.
/// </summary>
public class SpawnFeatures {
    public readonly bool spawnable;
    public readonly ISpawningSpawn spawn;
    public readonly SpawnStyle spawnStyle;
    public readonly ISpawnCycle spawnCycle;
    public readonly int storageMax;

    public SpawnFeatures(bool supportsSpawning, ItemType spawnResult, SpawnStyle styleForSpawning, ISpawnCycle cycle,
                         int howManyCanStore) {
        spawnable = supportsSpawning;
        spawn = new AutoSpawnSingleItem(spawnResult);
        spawnStyle = styleForSpawning;
        spawnCycle = cycle;
        storageMax = howManyCanStore;
    }

    public SpawnFeatures(bool supportsSpawning, ISpawningSpawn spawningSpawn, SpawnStyle styleForSpawning,
        ISpawnCycle cycle, int howManyCanStore) {
        spawnable = supportsSpawning;
        spawn = spawningSpawn;
        spawnStyle = styleForSpawning;
        spawnCycle = cycle;
        storageMax = howManyCanStore;
    }

    public static readonly SpawnFeatures NoSpawn = new SpawnFeatures(false, ItemType.None, SpawnStyle.NoSpawn, null, 0);
}
