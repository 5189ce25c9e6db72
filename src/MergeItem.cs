/*
 * Holds the saved state of one board item and works out its timed behaviour from the shared
 * definition, which every call looks up by item type. Time is kept as absolute Unix-millisecond
 * due times for decay, activation-storage fill, spawn-storage fill, chest opening and bubble
 * expiry, with long.MaxValue meaning never. A caller polls GetEventsUntilTime and then calls the
 * matching methods, such as TryToFillSpawnStorage or Activate. Every multiplier change goes
 * through ActualTimeMultiplierSetter, which banks the elapsed boosted time into the relative-time
 * fields before it recomputes each due time. Visibility, the bubble flag and the pause flag decide
 * which of these paths may run.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class MergeItem
{
    [JsonProperty]
    private ItemType itemType;

    [JsonProperty]
    private ItemVisibility visibility = ItemVisibility.Visible;

    /// <summary>
    /// Kept so that a merged item takes the older of its two inputs' creation times.
    /// </summary>
    [JsonProperty]
    private long creationTimeInUnixMilliseconds;
        
    /// <summary>
    /// Absolute time at which the item decays; long.MaxValue for types that never decay, and the
    /// merge constructor keeps the earlier of the two inputs' values.
    /// </summary>
    [JsonProperty]
    private long estimatedDecayTime = 0;

    [JsonProperty]
    private long startOfDecayTime = 0;

    /// <summary>
    /// Effective milliseconds already counted toward decay under earlier multipliers;
    /// CalculateNextEstimatedDecayEndTime subtracts this from the scaled lifetime.
    /// </summary>
    [JsonProperty]
    private long relativeTimeSpendOnDecay = 0;

    /// <summary>
    /// Absolute due time of the next activation-storage fill; long.MaxValue while the item is not
    /// visible or not activable, and SkipTime leaves that value unchanged.
    /// </summary>
    [JsonProperty]
    private long nextEstimatedActivationStorageFillTime = 0;
    
    [JsonProperty]
    private long startTimeOfActivationStorageFill = 0;

    [JsonProperty]
    private long relativeTimeSpendOnActivationStorageFill = 0;
    
    [JsonProperty]
    private long absoluteDurationOfActivationStorageFill = 0;
    
    [JsonProperty]
    private ActivationCycleData activationCycleData;

    /// <summary>
    /// Units from the last due fill that did not fit into the activation storage; while this is
    /// above zero, later fill steps place only these units and do not generate new ones.
    /// </summary>
    [JsonProperty]
    private int tempFillForActivationStorage = 0;

    [JsonProperty]
    private long nextEstimatedSpawnStorageFillTime = 0;
    
    [JsonProperty]
    private long startTimeOfSpawnStorageFill = 0;

    [JsonProperty]
    private long relativeTimeSpendOnSpawnStorageFill = 0;

    [JsonProperty]
    private long absoluteDurationOfSpawnStorageFill = 0;
    
    [JsonProperty]
    private SpawnCycleData spawnCycleData;

    [JsonProperty]
    private int tempFillForSpawnStorage = 0;

    /// <summary>
    /// Blocks both TryToFill methods, not only the spawn storage.
    /// </summary>
    [JsonProperty]
    private bool spawningPaused;

    [JsonProperty]
    private StorageContainer activationStorageContainer;

    [JsonProperty]
    private StorageContainer spawnStorageContainer;

    [JsonProperty]
    private ChestState chestState;

    [JsonProperty]
    private MergeItemStatistics statistics;

    /// <summary>
    /// Time at which the current multiplier was applied; zero means none was set with a timestamp,
    /// and ApplyTimeBoostToRelativeTimes then banks nothing.
    /// </summary>
    [JsonProperty] 
    private long timeBoostStartTimeInUnixMilliseconds;

    /// <summary>
    /// 1 means unscaled; values below 1 shorten every scaled duration, and IsItemUnderBoostEffect
    /// counts such values as boosted.
    /// </summary>
    [JsonProperty]
    private float timeBoostMultiplier = 1;

    [JsonProperty]
    private bool isInsideBubble;

    [JsonProperty] 
    private long bubbleEndTimeInUnixMilliseconds;

    /// <summary>
    /// Leaves every field at its initializer, so Newtonsoft.Json can create the object before it
    /// sets the [JsonProperty] fields.
    /// </summary>
    public MergeItem()
    {
            
    }
        
    /// <summary>
    /// Builds a fresh item from its definition. Decay starts at creation whatever the visibility.
    /// Hidden and partially visible items get long.MaxValue fill times, so no fill event fires
    /// until UpdateVisibility makes them visible and restarts the timers from that moment.
    /// </summary>
    public MergeItem(ItemType type, long timestamp, ItemVisibility itemVisibility = ItemVisibility.Visible, bool insideBubble = false)
    {
        itemType = type;
        creationTimeInUnixMilliseconds = timestamp;
        visibility = itemVisibility;
        statistics = new MergeItemStatistics();

        var def = ItemDefinitions.Get(itemType);

        if (def.decayFeatures.doesDecay)
        {
            startOfDecayTime = creationTimeInUnixMilliseconds;
            CalculateNextEstimatedDecayEndTime();
        }
        else
        {
            estimatedDecayTime = long.MaxValue;
        }

        if (def.activationFeatures.activable)
        {
            activationCycleData = def.activationFeatures.activationCycle.GetInitialActivationCycleData();

            if (itemVisibility == ItemVisibility.Visible)
            {
                SetNewStartTimeOfActivationStorageFill(timestamp);
                CalculateNextEstimatedActivationStorageFillTime();
            }
            else
            {
                nextEstimatedActivationStorageFillTime = long.MaxValue;
            }

            // The storage exists regardless of visibility, so the fill and full checks work once
            // the item turns visible.
            activationStorageContainer = new StorageContainer(def.activationFeatures.storageMax);
        }
        else
        {
            activationCycleData = null;
            nextEstimatedActivationStorageFillTime = long.MaxValue;
        }

        if (def.spawnFeatures.spawnable)
        {
            spawnCycleData = def.spawnFeatures.spawnCycle.GetInitialSpawnCycleData();

            if (itemVisibility == ItemVisibility.Visible)
            {
                SetNewStartTimeOfSpawnStorageFill(timestamp);
                CalculateNextEstimatedSpawnStorageFillTime();
            }
            else
            {
                nextEstimatedSpawnStorageFillTime = long.MaxValue;
            }

            spawnStorageContainer = new StorageContainer(def.spawnFeatures.storageMax);
        }
        else
        {
            spawnCycleData = null;
            nextEstimatedSpawnStorageFillTime = long.MaxValue;
        }

        if (def.chestFeatures.isChest)
        {
            chestState = new ChestState();
        }
        else
        {
            chestState = null;
        }

        // Bubble expiry is measured from creation: timestamp 1000 with a bubbleDuration of 5000
        // expires at 6000.
        if (insideBubble)
        {
            isInsideBubble = true;
            bubbleEndTimeInUnixMilliseconds = timestamp + def.bubbleFeatures.bubbleDuration;
        }
        else
        {
            isInsideBubble = false;
            bubbleEndTimeInUnixMilliseconds = 0;
        }
    }

    /// <summary>
    /// Builds the result of merging two items. The result takes the earliest creation time, decay
    /// start and decay end, and the sum of both inputs' statistics, and it is always visible and
    /// outside any bubble. Whether the inputs carry storage state is judged from itemToJoin1's type
    /// alone.
    /// </summary>
    public MergeItem(ItemType type, long timestamp, MergeItem itemToJoin1, MergeItem itemToJoin2)
    {
        itemType = type;
        creationTimeInUnixMilliseconds = Math.Min(itemToJoin1.creationTimeInUnixMilliseconds, itemToJoin2.creationTimeInUnixMilliseconds);
        startOfDecayTime = Math.Min(itemToJoin1.startOfDecayTime, itemToJoin2.startOfDecayTime);
        estimatedDecayTime = Math.Min(itemToJoin1.estimatedDecayTime, itemToJoin2.estimatedDecayTime);
        visibility = ItemVisibility.Visible;
        statistics = new MergeItemStatistics(itemToJoin1.statistics, itemToJoin2.statistics);

        // If the result type and the inputs are activable, the better cycle data, the earliest due
        // fill and the combined storage (which may exceed the new storageMax until it is used)
        // carry over; otherwise a fresh cycle and fill timer start at timestamp.
        if (ItemDefinitions.Get(itemType).activationFeatures.activable)
        {
            if (ItemDefinitions.Get(itemToJoin1.itemType).activationFeatures.activable)
            {
                activationCycleData = ActivationCycleData.GetBetter(itemToJoin1.activationCycleData, itemToJoin2.activationCycleData);
                nextEstimatedActivationStorageFillTime = Math.Min(itemToJoin1.nextEstimatedActivationStorageFillTime, itemToJoin2.nextEstimatedActivationStorageFillTime);
                activationStorageContainer = new StorageContainer(itemToJoin1.activationStorageContainer, itemToJoin2.activationStorageContainer, ItemDefinitions.Get(itemType)
                    .activationFeatures.storageMax);
            }
            else
            {
                activationCycleData = ItemDefinitions.Get(itemType).activationFeatures.activationCycle.GetInitialActivationCycleData();
                SetNewStartTimeOfActivationStorageFill(timestamp);
                CalculateNextEstimatedActivationStorageFillTime();
                activationStorageContainer = new StorageContainer(ItemDefinitions.Get(itemType).activationFeatures.storageMax);
            }
        }
        else
        {
            activationCycleData = null;
            nextEstimatedActivationStorageFillTime = long.MaxValue;
        }

        // Spawning follows the same carry-over rule as activation above.
        if (ItemDefinitions.Get(itemType).spawnFeatures.spawnable)
        {
            if (ItemDefinitions.Get(itemToJoin1.itemType).spawnFeatures.spawnable)
            {
                spawnCycleData = SpawnCycleData.GetBetter(itemToJoin1.spawnCycleData, itemToJoin2.spawnCycleData);
                nextEstimatedSpawnStorageFillTime = Math.Min(itemToJoin1.nextEstimatedSpawnStorageFillTime, itemToJoin2.nextEstimatedSpawnStorageFillTime);
                spawnStorageContainer = new StorageContainer(itemToJoin1.spawnStorageContainer, itemToJoin2.spawnStorageContainer, ItemDefinitions.Get(itemType).spawnFeatures.storageMax);
            }
            else
            {
                spawnCycleData = ItemDefinitions.Get(itemType).spawnFeatures.spawnCycle.GetInitialSpawnCycleData();
                SetNewStartTimeOfSpawnStorageFill(timestamp);
                CalculateNextEstimatedSpawnStorageFillTime();
                spawnStorageContainer = new StorageContainer(ItemDefinitions.Get(itemType).spawnFeatures.storageMax);
            }
        }
        else
        {
            spawnCycleData = null;
            nextEstimatedSpawnStorageFillTime = long.MaxValue;
        }

        isInsideBubble = false;
        bubbleEndTimeInUnixMilliseconds = 0;
    }

    public ItemType GetItemType()
    {
        return itemType;
    }
    
    public string GetPoolTag()
    {
        return ItemDefinitions.Get(itemType).poolTag;
    }

    public bool CanBeMoved()
    {
        return ItemDefinitions.Get(itemType).movable;
    }
        
    public ItemVisibility GetVisibility()
    {
        return visibility;
    }

    /// <summary>
    /// Moves visibility one step per call, Hidden to PartiallyVisible to Visible, and returns
    /// whether it changed. Only the step to Visible restarts decay and both fill timers at
    /// timestamp, which also clears the fills' banked relative time.
    /// </summary>
    public bool UpdateVisibility(long timestamp)
    {
        bool visibilityUpdated = false;
            
        if (visibility == ItemVisibility.Hidden)
        {
            visibility = ItemVisibility.PartiallyVisible;
            visibilityUpdated = true;
        }
        else if (visibility == ItemVisibility.PartiallyVisible)
        {
            visibility = ItemVisibility.Visible;
            visibilityUpdated = true;

            var def = ItemDefinitions.Get(itemType);
            
            if (def.decayFeatures.doesDecay)
            {
                startOfDecayTime = timestamp;
                CalculateNextEstimatedDecayEndTime();
            }

            if (def.activationFeatures.activable)
            {
                SetNewStartTimeOfActivationStorageFill(timestamp);
                CalculateNextEstimatedActivationStorageFillTime();
            }

            if (def.spawnFeatures.spawnable)
            {
                SetNewStartTimeOfSpawnStorageFill(timestamp);
                CalculateNextEstimatedSpawnStorageFillTime();
            }
        }

        return visibilityUpdated;
    }
        
    /// <summary>
    /// Lists the timed events already due by timestamp, each with the absolute time it fell due,
    /// sorted ascending so they can be replayed in order. Each kind appears at most once, and
    /// non-visible items yield nothing. Example: decay due at 9000 and a spawn fill due at 4000,
    /// queried at 10000, give the spawn fill first and then decay.
    /// </summary>
    public List<(long, ItemActionType)> GetEventsUntilTime(long timestamp)
    {
        var events = new List<(long, ItemActionType)>();

        if (GetVisibility() == ItemVisibility.Visible)
        {
            long estimatedLifeEndTime = GetEstimatedLifeEndTime();

            if (estimatedLifeEndTime <= timestamp)
            {
                events.Add((estimatedLifeEndTime, ItemActionType.Decay));
            }
        }

        // While the item is in a bubble, the DoesSupport checks are false, so such items can only
        // produce decay and BubbleDies events. Activation fills are skipped when storage is full;
        // spawn fills rely on TryToFillSpawnStorage's own full check.
        if (GetVisibility() == ItemVisibility.Visible && DoesSupportActivation() && !IsActivationStorageFull())
        {
            long estimatedActivationStorageFillTime = GetNextEstimatedActivationStorageFillStep();
                
            if (estimatedActivationStorageFillTime <= timestamp)
            {
                events.Add((estimatedActivationStorageFillTime, ItemActionType.ActivationStorageFill));
            }
        }
            
        if (GetVisibility() == ItemVisibility.Visible && DoesSupportSpawning())
        {
            long estimatedSpawnStorageFillTime = GetNextEstimatedSpawnStorageFillStep();
                
            if (estimatedSpawnStorageFillTime <= timestamp)
            {
                events.Add((estimatedSpawnStorageFillTime, ItemActionType.SpawnStorageFill));
            }
        }

        if (GetVisibility() == ItemVisibility.Visible && isInsideBubble)
        {
            var time = GetBubbleEndTime();
                
            if (time <= timestamp)
            {
                events.Add((time, ItemActionType.BubbleDies));
            }
        }
            
        events.Sort((a,b) => a.Item1.CompareTo(b.Item1));

        return events;
    }
        
    /// <summary>
    /// Items in a bubble never merge, whatever the definition says.
    /// </summary>
    public bool DoesSupportMerge()
    {
        if (isInsideBubble)
        {
            return false;
        }

        return ItemDefinitions.Get(itemType).mergeFeatures.mergeable;
    }

    public ItemType GetMergeResultItem()
    {
        return ItemDefinitions.Get(itemType).mergeFeatures.mergeResultItem;
    }
        
    public long GetEstimatedLifeEndTime()
    {
        if (ItemDefinitions.Get(itemType).decayFeatures.doesDecay)
        {
            return estimatedDecayTime;
        }
        else
        {
            return long.MaxValue;
        }
    }

    public ItemType GetDecayItemType()
    {
        return ItemDefinitions.Get(itemType).decayFeatures.decayItemType;
    }
        
    /// <summary>
    /// Decay end = start + ceil(lifetime × multiplier) − banked relative time. Example: start 1000,
    /// lifetime 10000, multiplier 0.5 and nothing banked give 1000 + 5000 = 6000.
    /// </summary>
    public void CalculateNextEstimatedDecayEndTime()
    {
        estimatedDecayTime = startOfDecayTime +
                             (long)Math.Ceiling(ItemDefinitions.Get(itemType).decayFeatures.lifetimeInMilliseconds * timeBoostMultiplier) -
                             relativeTimeSpendOnDecay;
    }

    public bool DoesSupportActivation()
    {
        if (isInsideBubble)
        {
            return false;
        }

        return ItemDefinitions.Get(itemType).activationFeatures.activable;
    }

    /// <summary>
    /// Reads only the stored amount; Activate also requires DoesSupportActivation. Needs an
    /// activable type, because only those get a storage container.
    /// </summary>
    public bool CanActivate()
    {
        return activationStorageContainer.GetCurrentAmount() > 0;
    }
        
    /// <summary>
    /// Takes one stored unit and counts the activation. The result tells the caller whether to
    /// remove this item as well. ItemAddedAndRemoved comes only when storage is now empty, the
    /// definition asks to decay after the last cycle, and the cycle data reports no cycles left
    /// against the definition's initial count.
    /// </summary>
    public ActivationResult Activate()
    {
        if (!DoesSupportActivation() || !CanActivate())
        {
            return ActivationResult.Nothing;
        }

        activationStorageContainer.TryToTake(1);
        statistics.IncreaseTimesActivated();

        if (GetCurrentAmountInActivationStorage() < 1 && 
            ItemDefinitions.Get(itemType).activationFeatures.decayAfterLastCycleAndActivation)
        {
            int baseCycles = ItemDefinitions.Get(itemType).activationFeatures.activationCycle.InitialCycles();

            bool hasSomeCyclesStillLeft = activationCycleData.CanStillActivate(baseCycles);
                
            if (!hasSomeCyclesStillLeft)
            {
                return ActivationResult.ItemAddedAndRemoved;
            }
        }

        return ActivationResult.ItemAdded;
    }
        
    public bool IsActivationStorageFull()
    {
        return activationStorageContainer.IsFull();
    }

    public int GetCurrentAmountInActivationStorage()
    {
        return activationStorageContainer.GetCurrentAmount();
    }

    /// <summary>
    /// Sets a flag only; due times keep running, and ResumeSpawning shifts them afterwards.
    /// </summary>
    public void PauseSpawning()
    {
        spawningPaused = true;
    }

    /// <summary>
    /// When the later of the two storage fill timers last started.
    /// </summary>
    public long GetLastFillStartTime()
    {
        return Math.Max(startTimeOfActivationStorageFill, startTimeOfSpawnStorageFill);
    }

    /// <summary>
    /// Passing -pausedTime makes SkipTime move both due fill times later by pausedTime, so a fill
    /// due at 5000 becomes due at 7000 after a 2000 pause. Does nothing unless the item is paused.
    /// </summary>
    public void ResumeSpawning(long currentTimestamp, long pausedTime)
    {
        if (spawningPaused)
        {
            SkipTime(currentTimestamp, -pausedTime);
            spawningPaused = false;
        }
    }
        
    /// <summary>
    /// Moves both due fill times earlier by timeToSkip. It then runs at most one fill step per
    /// storage at currentTimestamp, with the pause lifted for that step and restored afterwards.
    /// Passing currentTimestamp as the minimum keeps a restarted timer from falling due before now.
    /// </summary>
    public void SkipTime(long currentTimestamp, long timeToSkip)
    {
        // long.MaxValue marks never and is left alone, so the shift cannot overflow it or make it
        // due.
        if (nextEstimatedSpawnStorageFillTime < long.MaxValue)
        {
            nextEstimatedSpawnStorageFillTime += -timeToSkip;
        }

        if (nextEstimatedActivationStorageFillTime < long.MaxValue)
        {
            nextEstimatedActivationStorageFillTime += -timeToSkip;
        }

        var prev = spawningPaused;
        spawningPaused = false;
            
        if (DoesSupportSpawning())
        {
            TryToFillSpawnStorage(currentTimestamp, currentTimestamp);
        }

        if (DoesSupportActivation())
        {
            TryToFillActivationStorage(currentTimestamp, currentTimestamp);
        }

        spawningPaused = prev;
    }
        
    /// <summary>
    /// Does at most one fill step and returns whether anything was added. Returns false when
    /// paused, when full or when the fill is not yet due.
    /// </summary>
    public bool TryToFillActivationStorage(long timestamp, long minForNextPossibleFillTime)
    {
        if (spawningPaused)
        {
            return false;
        }

        if (IsActivationStorageFull())
        {
            return false;
        }

        if (nextEstimatedActivationStorageFillTime > timestamp)
        {
            return false;
        }

        // A leftover from an earlier partial fill is placed first. The cycle advances and the
        // timer restarts only once all of it fits; until then the due time stays in the past, so
        // the next call tries again.
        if (tempFillForActivationStorage > 0)
        {
            int addedAmount = activationStorageContainer.AddToContainerIfThereIsSpace(tempFillForActivationStorage);

            if (addedAmount == tempFillForActivationStorage)
            {
                ItemDefinitions.Get(itemType).activationFeatures.activationCycle.UpdateActivationCycleData(activationCycleData);
                SetNewStartTimeOfActivationStorageFill(timestamp);
                CalculateNextEstimatedActivationStorageFillTime();
                // The restarted due time is clamped to no earlier than minForNextPossibleFillTime.
                nextEstimatedActivationStorageFillTime = Math.Max(nextEstimatedActivationStorageFillTime, minForNextPossibleFillTime);

                tempFillForActivationStorage = 0;
                return true;
            }

            if (addedAmount > 0)
            {
                tempFillForActivationStorage -= addedAmount;
                return true;
            }

            return false;
        }

        // Example: the cycle generates 3 and storage has room for 1. One unit is added, tempFill
        // becomes 2 and the timer is not restarted. A later call with room for 2 places both,
        // advances the cycle and restarts the timer.
        int nextFillAmount = ItemDefinitions.Get(itemType).activationFeatures.activationCycle.HowManyAreGeneratedToStorage();
        int realSpawnedAmount = activationStorageContainer.AddToContainerIfThereIsSpace(nextFillAmount);

        if (nextFillAmount == realSpawnedAmount)
        {
            ItemDefinitions.Get(itemType).activationFeatures.activationCycle.UpdateActivationCycleData(activationCycleData);
            SetNewStartTimeOfActivationStorageFill(timestamp);
            CalculateNextEstimatedActivationStorageFillTime();
            nextEstimatedActivationStorageFillTime = Math.Max(nextEstimatedActivationStorageFillTime, minForNextPossibleFillTime);

            return true;
        }
        if (realSpawnedAmount > 0)
        {
            tempFillForActivationStorage = nextFillAmount - realSpawnedAmount;
            return true;
        }

        return false;
    }
        
    public long GetNextEstimatedActivationStorageFillStep()
    {
        return nextEstimatedActivationStorageFillTime;
    }

    /// <summary>
    /// Delegates to the cycle definition, passing the fill start, the banked relative time, the
    /// cycle progress and the current multiplier.
    /// </summary>
    public void CalculateNextEstimatedActivationStorageFillTime()
    {
        nextEstimatedActivationStorageFillTime = ItemDefinitions.Get(itemType).activationFeatures.activationCycle.CalculateNextEstimatedStorageFillTime(
            startTimeOfActivationStorageFill, 
            relativeTimeSpendOnActivationStorageFill, 
            activationCycleData,
            timeBoostMultiplier);
    }
        
    public ItemType ActivationItemType()
    {
        return ItemDefinitions.Get(itemType).activationFeatures.GetActivationItem();
    }

    public int ItemsPerActivation()
    {
        return ItemDefinitions.Get(itemType).activationFeatures.GetItemsPerActivation();
    }

    public ActivationPlacementStyle GetActivationPlacementStyle()
    {
        return ItemDefinitions.Get(itemType).activationFeatures.activationPlacementStyle;
    }

    /// <summary>
    /// Clearing the banked time is needed because it was earned against the previous fill's start.
    /// </summary>
    private void SetNewStartTimeOfActivationStorageFill(long timestamp)
    {
        startTimeOfActivationStorageFill = timestamp;
        relativeTimeSpendOnActivationStorageFill = 0;
    }

    public bool DoesSupportSpawning()
    {
        if (isInsideBubble)
        {
            return false;
        }

        return ItemDefinitions.Get(itemType).spawnFeatures.spawnable;
    }

    /// <summary>
    /// Asks the definition's spawn table for the next item type on every call, so repeated calls
    /// may differ.
    /// </summary>
    public ItemType SpawnsItemType()
    {
        return ItemDefinitions.Get(itemType).spawnFeatures.spawn.GetNextItem();
    }

    public SpawnStyle GetSpawnStyle()
    {
        return ItemDefinitions.Get(itemType).spawnFeatures.spawnStyle;
    }
        
    public bool CanSpawn()
    {
        return spawnStorageContainer.GetCurrentAmount() > 0;
    }

    /// <summary>
    /// Takes one stored unit and counts the spawn; returns false when the item is in a bubble,
    /// cannot spawn or has an empty storage.
    /// </summary>
    public bool Spawn()
    {
        if (!DoesSupportSpawning() || !CanSpawn())
        {
            return false;
        }

        spawnStorageContainer.TryToTake(1);
        statistics.IncreaseTimesSpawned();
            
        return true;
    }

    public bool IsSpawnStorageFull()
    {
        return spawnStorageContainer.IsFull();
    }

    public int GetCurrentAmountInSpawnStorage()
    {
        return spawnStorageContainer.GetCurrentAmount();
    }
        
    /// <summary>
    /// Works like TryToFillActivationStorage but for the spawn storage, with its partial-fill
    /// leftover kept in tempFillForSpawnStorage; the pause flag is shared with activation.
    /// </summary>
    public bool TryToFillSpawnStorage(long timestamp, long minForNextPossibleFillTime)
    {
        if (spawningPaused)
        {
            return false;
        }

        if (IsSpawnStorageFull())
        {
            return false;
        }

        if (nextEstimatedSpawnStorageFillTime > timestamp)
        {
            return false;
        }

        if (tempFillForSpawnStorage > 0)
        {
            int addedAmount = spawnStorageContainer.AddToContainerIfThereIsSpace(tempFillForSpawnStorage);

            if (addedAmount == tempFillForSpawnStorage)
            {
                ItemDefinitions.Get(itemType).spawnFeatures.spawnCycle.UpdateSpawnCycleData(spawnCycleData);
                SetNewStartTimeOfSpawnStorageFill(timestamp);
                CalculateNextEstimatedSpawnStorageFillTime();
                nextEstimatedSpawnStorageFillTime = Math.Max(nextEstimatedSpawnStorageFillTime, minForNextPossibleFillTime);
                    
                tempFillForSpawnStorage = 0;
                return true;
            }

            if (addedAmount > 0)
            {
                tempFillForSpawnStorage -= addedAmount;
                return true;
            }

            return false;
        }

        int nextFillAmount = ItemDefinitions.Get(itemType).spawnFeatures.spawnCycle.HowManyAreGeneratedToStorage();
        int realSpawnedAmount = spawnStorageContainer.AddToContainerIfThereIsSpace(nextFillAmount);

        if (nextFillAmount == realSpawnedAmount)
        {
            ItemDefinitions.Get(itemType).spawnFeatures.spawnCycle.UpdateSpawnCycleData(spawnCycleData);
            SetNewStartTimeOfSpawnStorageFill(timestamp);
            CalculateNextEstimatedSpawnStorageFillTime();
            nextEstimatedSpawnStorageFillTime = Math.Max(nextEstimatedSpawnStorageFillTime, minForNextPossibleFillTime);
                
            return true;
        }
        if (realSpawnedAmount > 0)
        {
            tempFillForSpawnStorage = nextFillAmount - realSpawnedAmount;
            return true;
        }

        return false;
    }
        
    public long GetNextEstimatedSpawnStorageFillStep()
    {
        return nextEstimatedSpawnStorageFillTime;
    }

    public void CalculateNextEstimatedSpawnStorageFillTime()
    {
        nextEstimatedSpawnStorageFillTime = ItemDefinitions.Get(itemType).spawnFeatures.spawnCycle.CalculateNextEstimatedStorageFillTime(
            startTimeOfSpawnStorageFill, 
            relativeTimeSpendOnSpawnStorageFill, 
            spawnCycleData,
            timeBoostMultiplier);
    }
        
    public int ItemsPerSpawn()
    {
        return ItemDefinitions.Get(itemType).spawnFeatures.spawn.HowManyToSpawnAtOnce();
    }
        
    private void SetNewStartTimeOfSpawnStorageFill(long timestamp)
    {
        startTimeOfSpawnStorageFill = timestamp;
        relativeTimeSpendOnSpawnStorageFill = 0;
    }
        
    public bool IsChest()
    {
        return ItemDefinitions.Get(itemType).chestFeatures.isChest;
    }

    /// <summary>
    /// Only reports what taking loot means and removes nothing; GetOneLoot takes the item. With
    /// more than one loot item left the chest stays; with one or fewer the result says the chest
    /// goes.
    /// </summary>
    public TakeItemFromChestResult TakeItemFromChest()
    {
        if (!IsChest() || !chestState.IsReadyForLooting())
        {
            return TakeItemFromChestResult.Nothing;
        }
            
        if (chestState.GetLootCount() > 1)
        {
            return TakeItemFromChestResult.ItemAdded;
        }
        else
        {
            return TakeItemFromChestResult.ItemAddedAndChestRemoved;
        }
    }
        
    public ItemType GetOneLoot()
    {
        return chestState.GetNextLoot();
    }
        
    public long GetChestOpenDurationInMilliseconds()
    {
        return ItemDefinitions.Get(itemType).chestFeatures.openDurationInMilliseconds;
    }

    /// <summary>
    /// Starts the countdown for the definition's open duration, scaled by the current multiplier.
    /// </summary>
    public void StartChestOpen(long currentTime)
    {
        long openTime = ItemDefinitions.Get(itemType).chestFeatures.openDurationInMilliseconds;
            
        chestState.StartChestOpenCountdown(currentTime, openTime, timeBoostMultiplier);
    }

    public long GetChestEstimatedOpeningTimeInMilliseconds()
    {
        return chestState.GetEstimatedEndTime();
    }

    /// <summary>
    /// True until an opening has started, even after that opening has finished.
    /// </summary>
    public bool CanBeOpened()
    {
        return !chestState.HasOpeningStarted();
    }

    public bool IsReadyForOpen(long currentTime)
    {
        return chestState.IsReadyForOpen(currentTime);
    }
        
    public void ForceCompleteChestCountdown()
    {
        chestState.ForceCompleteCountdown();
    }
        
    public bool IsLootable()
    {
        return chestState.IsReadyForLooting();
    }
        
    /// <summary>
    /// Rolls howManyToRoll results from one random source created from currentTime and hands them
    /// all to the chest state at once.
    /// </summary>
    public void FillChestWithLoot(long currentTime)
    {
        LootRoller lootRoller = ItemDefinitions.Get(itemType).chestFeatures.lootRoller;
        int howManyToRoll = ItemDefinitions.Get(itemType).chestFeatures.howManyToRoll;

        var random = TimeBasedRandom.GetRandom(currentTime);
            
        List<ItemType> loot = new List<ItemType>();
        for (int i = 0; i < howManyToRoll; ++i)
        {
            loot.Add(lootRoller.RollLoot(random));
        }
            
        chestState.OpenAndFillRewards(loot);
    }

    /// <summary>
    /// True only between the start of opening and the moment the chest is ready.
    /// </summary>
    public bool IsOpening(long currentTime)
    {
        return chestState.HasOpeningStarted() && !chestState.IsReadyForOpen(currentTime);
    }

    /// <summary>
    /// The amount is raised to at least 1, so a nearly finished chest never costs 0.
    /// </summary>
    public (Currencies,int) GetFastOpenCost(long timestamp)
    {
        var pair = chestState.CalculateFastOpenCost(timestamp, ItemDefinitions.Get(itemType).chestFeatures.fastOpenCost);

        if (pair.Item2 == 0)
        {
            pair.Item2 = 1;
        }
        
        return pair;
    }
        
    public bool IsCollectable()
    {
        if (isInsideBubble)
        {
            return false;
        }

        return ItemDefinitions.Get(itemType).collectableFeatures.collectable;
    }

    public (Currencies,int) GetCollectionReward()
    {
        return ItemDefinitions.Get(itemType).collectableFeatures.collectCalculator.CalculateCollectValue(itemType);
    }

    public bool IsBooster()
    {
        if (isInsideBubble)
        {
            return false;
        }

        return ItemDefinitions.Get(itemType).boosterFeatures.doesBoost;
    }

    public float GetBoosterFactor()
    {
        return ItemDefinitions.Get(itemType).boosterFeatures.boostFactor;
    }

    /// <summary>
    /// Looks up the shared area formula for the definition's boost style.
    /// </summary>
    public IBoostArea GetBoostArea()
    {
        var style = ItemDefinitions.Get(itemType).boosterFeatures.boostAreaStyle;
        return BoostFormulas.formulas[style];
    }

    public bool IsItemUnderBoostEffect()
    {
        return timeBoostMultiplier < 1.0f;
    }
        
    public void SetTimeMultiplier(float multiplier, long timestamp)
    {
        ActualTimeMultiplierSetter(multiplier, timestamp);
    }

    /// <summary>
    /// Banks the boosted time up to timestamp; the start time of 0 then means no boost is running.
    /// </summary>
    public void ResetTimeMultiplier(long timestamp)
    {
        ApplyTimeBoostToRelativeTimes(timestamp);
        ActualTimeMultiplierSetter(1.0f, 0);
    }

    /// <summary>
    /// Banks the time spent under the old multiplier before switching, then recomputes every due
    /// time with the new one, including the chest end for chests. Example: decay start 1000,
    /// lifetime 10000 and multiplier 0.5 set at 3000 give an end of 6000. Switching to 1 at 5000
    /// banks 2000 / 0.5 = 4000, so the new end is 1000 + 10000 − 4000 = 7000.
    /// </summary>
    private void ActualTimeMultiplierSetter(float multiplier, long timestamp)
    {
        ApplyTimeBoostToRelativeTimes(timestamp);
            
        timeBoostMultiplier = multiplier;
        timeBoostStartTimeInUnixMilliseconds = timestamp;

        if (ItemDefinitions.Get(itemType).decayFeatures.doesDecay)
        {
            CalculateNextEstimatedDecayEndTime();
        }

        if (DoesSupportActivation())
        {
            CalculateNextEstimatedActivationStorageFillTime();
        }

        if (DoesSupportSpawning())
        {
            CalculateNextEstimatedSpawnStorageFillTime();
        }

        if (IsChest())
        {
            long openTime = ItemDefinitions.Get(itemType).chestFeatures.openDurationInMilliseconds;
            chestState.CalculateEstimatedOpenEndTime(openTime, multiplier);
        }
    }
        
    /// <summary>
    /// Turns real elapsed time since the last switch into unscaled time by dividing it by the
    /// multiplier, and adds the result to all four relative counters. Nothing is banked when no
    /// start time was recorded or when time has not moved forward.
    /// </summary>
    private void ApplyTimeBoostToRelativeTimes(long timestamp)
    {
        if (timeBoostStartTimeInUnixMilliseconds > 0 && timestamp > timeBoostStartTimeInUnixMilliseconds)
        {
            long timeSpendWithBoost = (long)((timestamp - timeBoostStartTimeInUnixMilliseconds) / timeBoostMultiplier);
            
            relativeTimeSpendOnActivationStorageFill += timeSpendWithBoost;
            relativeTimeSpendOnSpawnStorageFill += timeSpendWithBoost;
            relativeTimeSpendOnDecay += timeSpendWithBoost;

            if (chestState != null)
            {
                chestState.IncreaseRelativeTimeSpendOnOpen(timeSpendWithBoost);
            }
        }
    }

    public bool IsInsideBubble()
    {
        return isInsideBubble;
    }
        
    public long GetBubbleEndTime()
    {
        return bubbleEndTimeInUnixMilliseconds;
    }
    
    public (Currencies,int) GetBubbleOpenCost()
    {
        return ItemDefinitions.Get(itemType).bubbleFeatures.openCost;
    }

    /// <summary>
    /// Clears only the bubble state; GetEventsUntilTime stops reporting BubbleDies after this.
    /// </summary>
    public void RemoveItemFromBubble()
    {
        isInsideBubble = false;
        bubbleEndTimeInUnixMilliseconds = 0;
    }

    public ItemType GetBubbleReplacementItem()
    {
        return ItemDefinitions.Get(itemType).bubbleFeatures.replacementItem;
    }

    /// <summary>
    /// Hidden, partially visible and bubbled items cannot be sold.
    /// </summary>
    public bool CanBeSold()
    {
        if (visibility == ItemVisibility.Hidden || visibility == ItemVisibility.PartiallyVisible)
        {
            return false;
        }

        if (isInsideBubble)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sell price per level, indexed by level number minus one.
    /// </summary>
    private static int[] mergeMathPrice = new int[] {1, 3, 8, 20, 50, 120, 280, 650, 1500, 3500};
        
    /// <summary>
    /// Clamps the index into the table: level 0 or below uses the first entry, level 3 uses index
    /// 2, and any level past the end of the table uses the last entry.
    /// </summary>
    public int SellValue()
    {
        int levelNumber = ItemDefinitions.Get(itemType).levelNumber - 1;

        if (levelNumber < 0)
        {
            levelNumber = 0;
        }
        else if (levelNumber >= mergeMathPrice.Length)
        {
            levelNumber = mergeMathPrice.Length - 1;
        }
            
        return mergeMathPrice[levelNumber];
    }
    
    public MergeItemStatistics GetStatistics()
    {
        return statistics;
    }
    
    public string DebugPrintInternals()
    {
        return string.Format("Item type: {0} Creation time: {1}", itemType, creationTimeInUnixMilliseconds);
    }
}
