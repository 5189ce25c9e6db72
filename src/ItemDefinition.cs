/*
 * Describes a kind of merge item as immutable data: its pool tag, level, whether it can be moved,
 * and one object for each feature family. Each constructor fills the families it takes and sets
 * the rest to their types' No… values, so a definition carries only the features its constructor
 * was given. ActivationFeatures hides what an activation yields behind an IActivationSpawn.
 * DecayFeatures gives a lifetime and the item left after it.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// All fields are readonly and assigned only in the constructors, so they cannot be reassigned once
/// a definition exists.
/// </summary>
public class ItemDefinition
{
    public readonly string poolTag;
    public readonly string skinName;
    public readonly int levelNumber;
    public readonly bool movable;
    public readonly MergeFeatures mergeFeatures;
    public readonly ActivationFeatures activationFeatures;
    public readonly SpawnFeatures spawnFeatures;
    public readonly DecayFeatures decayFeatures;
    public readonly ChestFeatures chestFeatures;
    public readonly CollectableFeatures collectableFeatures;
    public readonly BoosterFeatures boosterFeatures;
    public readonly BubbleFeatures bubbleFeatures;

    public ItemDefinition(
        string tag, int level, bool canBeMoved,
        MergeFeatures mergeFeats, ActivationFeatures activationFeats, SpawnFeatures spawnFeats,
        DecayFeatures decayFeats, BubbleFeatures bubbleFeats)
    {
        poolTag = tag;
        // The skin name is the level as text, so level 3 gives "3"; every constructor derives it
        // the same way.
        skinName = level.ToString();
        levelNumber = level;
        movable = canBeMoved;
        mergeFeatures = mergeFeats;
        activationFeatures = activationFeats;
        spawnFeatures = spawnFeats;
        decayFeatures = decayFeats;
        // The families this overload does not take are set to their No… values, so each field is
        // assigned explicitly by every constructor.
        chestFeatures = ChestFeatures.NoChest;
        collectableFeatures = CollectableFeatures.NoCollectable;
        boosterFeatures = BoosterFeatures.NoBoost;

        bubbleFeatures = bubbleFeats;
    }

    public ItemDefinition(string tag, int level, bool canBeMoved, ChestFeatures chestFeatures)
    {
        poolTag = tag;
        skinName = level.ToString();
        levelNumber = level;
        movable = canBeMoved;
        mergeFeatures = MergeFeatures.NoMerge;
        activationFeatures = ActivationFeatures.NoActivation;
        spawnFeatures = SpawnFeatures.NoSpawn;
        decayFeatures = DecayFeatures.NoDecay;
        this.chestFeatures = chestFeatures;
        collectableFeatures = CollectableFeatures.NoCollectable;
        boosterFeatures = BoosterFeatures.NoBoost;

        // Unlike the other three constructors, this one has no bubble argument and leaves
        // bubbleFeatures null, so readers of that field must handle null for chest items.
        bubbleFeatures = null;
    }

    public ItemDefinition(
        string tag, int level, bool canBeMoved,
        MergeFeatures mergeFeats, CollectableFeatures collectableFeats, BubbleFeatures bubbleFeats)
    {
        poolTag = tag;
        skinName = level.ToString();
        levelNumber = level;
        movable = canBeMoved;
        mergeFeatures = mergeFeats;
        activationFeatures = ActivationFeatures.NoActivation;
        spawnFeatures = SpawnFeatures.NoSpawn;
        decayFeatures = DecayFeatures.NoDecay;
        chestFeatures = ChestFeatures.NoChest;
        collectableFeatures = collectableFeats;
        boosterFeatures = BoosterFeatures.NoBoost;

        bubbleFeatures = bubbleFeats;
    }

    public ItemDefinition(string tag, int level, bool canBeMoved, BoosterFeatures boosterFeatures, BubbleFeatures bubbleFeats)
    {
        poolTag = tag;
        skinName = level.ToString();
        levelNumber = level;
        movable = canBeMoved;
        mergeFeatures = MergeFeatures.NoMerge;
        activationFeatures = ActivationFeatures.NoActivation;
        spawnFeatures = SpawnFeatures.NoSpawn;
        decayFeatures = DecayFeatures.NoDecay;
        chestFeatures = ChestFeatures.NoChest;
        collectableFeatures = CollectableFeatures.NoCollectable;
        this.boosterFeatures = boosterFeatures;

        bubbleFeatures = bubbleFeats;
    }
}

/// <summary>
/// Bundles how an activation spawns items with the placement style, cycle, storage limit and
/// optional decay after the last cycle; both item queries delegate to activationSpawn.
/// </summary>
public class ActivationFeatures
{
    public readonly bool activable;
    public readonly IActivationSpawn activationSpawn;
    public readonly ActivationPlacementStyle activationPlacementStyle;
    public readonly IActivationCycle activationCycle;
    public readonly int storageMax;
    public readonly bool decayAfterLastCycleAndActivation;
    public readonly ItemType decayAfterLastCycleResultItem;

    /// <summary>
    /// The sentinel goes through the third constructor. So activable is false, yet activationSpawn
    /// is still a ManualSpawnSingleItem of ItemType.None, while activationCycle is null and
    /// storageMax is 0.
    /// </summary>
    public static readonly ActivationFeatures NoActivation = new ActivationFeatures(
        false, ItemType.None, ActivationPlacementStyle.NoActivation, null, 0, false, ItemType.None);

    public ActivationFeatures(
        ItemType activationResult, ActivationPlacementStyle placementStyle,
        IActivationCycle cycle, int howManyCanStore, bool decayWhenDone = false,
        ItemType decayAfterLastCycleResult = ItemType.None)
    {
        activable = true;
        // A single result type is wrapped in ManualSpawnSingleItem, so every constructor ends with
        // an IActivationSpawn and the getters need not know which shape was used.
        activationSpawn = new ManualSpawnSingleItem(activationResult);
        activationPlacementStyle = placementStyle;
        activationCycle = cycle;
        storageMax = howManyCanStore;
        decayAfterLastCycleAndActivation = decayWhenDone;
        decayAfterLastCycleResultItem = decayAfterLastCycleResult;
    }

    public ActivationFeatures(
        IActivationSpawn spawn, ActivationPlacementStyle placementStyle,
        IActivationCycle cycle, int howManyCanStore, bool decayWhenDone = false,
        ItemType decayAfterLastCycleResult = ItemType.None)
    {
        activable = true;
        activationSpawn = spawn;
        activationPlacementStyle = placementStyle;
        activationCycle = cycle;
        storageMax = howManyCanStore;
        decayAfterLastCycleAndActivation = decayWhenDone;
        decayAfterLastCycleResultItem = decayAfterLastCycleResult;
    }

    public ActivationFeatures(
        bool canBeActivated, ItemType activationResult, ActivationPlacementStyle placementStyle,
        IActivationCycle cycle, int howManyCanStore, bool decayWhenDone,
        ItemType decayAfterLastCycleResult = ItemType.None)
    {
        // The only constructor that can set activable to false while still storing a result and a
        // cycle.
        activable = canBeActivated;
        activationSpawn = new ManualSpawnSingleItem(activationResult);
        activationPlacementStyle = placementStyle;
        activationCycle = cycle;
        storageMax = howManyCanStore;
        decayAfterLastCycleAndActivation = decayWhenDone;
        decayAfterLastCycleResultItem = decayAfterLastCycleResult;
    }

    /// <summary>
    /// Which item comes next is decided by the spawn strategy, not here.
    /// </summary>
    public ItemType GetActivationItem()
    {
        return activationSpawn.GetNextItem();
    }

    public int GetItemsPerActivation()
    {
        return activationSpawn.HowManyToSpawnAtOnce();
    }
}

public class DecayFeatures
{
    public readonly bool doesDecay;
    public readonly long lifetimeInMilliseconds;
    public readonly ItemType decayItemType;

    /// <summary>
    /// Shared instance for every item that does not decay.
    /// </summary>
    public static readonly DecayFeatures NoDecay = new DecayFeatures();
    public DecayFeatures(long lifetime, ItemType itemType)
    {
        doesDecay = true;
        lifetimeInMilliseconds = lifetime;
        decayItemType = itemType;
    }

    public DecayFeatures()
    {
        doesDecay = false;
        // A non-decaying item still gets a lifetime, the largest a long can hold, about 292
        // million years in milliseconds, with doesDecay false and no result item.
        lifetimeInMilliseconds = long.MaxValue;
        decayItemType = ItemType.None;
    }
}
