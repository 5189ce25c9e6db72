/*
 * The merge board: a sizeX by sizeY grid of MergeItems, filled row by row, with null for an empty
 * cell. It plays the board's rules: moves, swaps and merges; taps on generators, chests and
 * collectables; and the items' timed events, replayed in time order. Newtonsoft.Json saves it
 * through its JsonProperty fields. Items that turn visible are marked discovered in the saved
 * progress; the view reads the grid and shows whatever changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public class MergeBoard
{
    [JsonProperty]
    private int sizeX;

    [JsonProperty]
    private int sizeY;

    /// <summary>
    /// Row-major cells: (x, y) is at y * sizeX + x.
    /// </summary>
    [JsonProperty]
    private MergeItem[] cells;

    [JsonProperty]
    private bool spawningPaused;

    [JsonProperty]
    private long spawningPausedAt;

    public MergeBoard()
    {
    }

    /// <summary>
    /// Entries beyond sizeX × sizeY are left out, and ItemType.None leaves its cell empty.
    /// </summary>
    public MergeBoard(int sizeX, int sizeY, long timestamp, List<(ItemType, ItemVisibility)> defaultItems)
    {
        this.sizeX = sizeX;
        this.sizeY = sizeY;
        cells = new MergeItem[sizeX * sizeY];

        for (int i = 0; i < cells.Length && i < defaultItems.Count; i++)
        {
            var (itemType, visibility) = defaultItems[i];
            if (itemType != ItemType.None)
            {
                cells[i] = ItemFactory.CreateItem(itemType, timestamp, visibility, false);
            }
        }
    }

    #region Cells and queries

    public (int, int) GetBoardSize()
    {
        return (sizeX, sizeY);
    }

    public bool IsValidCoordinate(int x, int y)
    {
        return x >= 0 && y >= 0 && x < sizeX && y < sizeY;
    }

    public bool IsCoordinateValidAndEmpty(int x, int y)
    {
        return IsValidCoordinate(x, y) && cells[y * sizeX + x] == null;
    }

    public MergeItem GetItemAtPosition(Coordinate coordinate)
    {
        return IsValidCoordinate(coordinate.x, coordinate.y) ? cells[coordinate.y * sizeX + coordinate.x] : null;
    }

    /// <summary>
    /// Puts an item into a cell, or empties it with null. New items follow the board's spawn
    /// pause, and visible ones count as discovered.
    /// </summary>
    public void SetItemAtPosition(Coordinate coordinate, MergeItem item)
    {
        cells[coordinate.y * sizeX + coordinate.x] = item;

        if (item == null)
        {
            return;
        }

        if (spawningPaused)
        {
            item.PauseSpawning();
        }

        MarkDiscoveredIfVisible(item);
    }

    private static void MarkDiscoveredIfVisible(MergeItem item)
    {
        if (item.GetVisibility() == ItemVisibility.Visible)
        {
            PlayerDataManager.progressState?.SetItemDiscovered(item.GetItemType());
        }
    }

    private IEnumerable<(Coordinate coordinate, MergeItem item)> Items()
    {
        for (int y = 0; y < sizeY; y++)
        {
            for (int x = 0; x < sizeX; x++)
            {
                var item = cells[y * sizeX + x];
                if (item != null)
                {
                    yield return (new Coordinate(x, y), item);
                }
            }
        }
    }

    /// <summary>
    /// Visible and outside a bubble: the items the player can use.
    /// </summary>
    private static bool IsUsable(MergeItem item)
    {
        return item.GetVisibility() == ItemVisibility.Visible && !item.IsInsideBubble();
    }

    public bool HasAtLeastOneVisibleItem(ItemType itemType)
    {
        return CountVisibleItemsOfType(itemType) > 0;
    }

    public bool HasAtLeastOnePartiallyVisibleItem(ItemType itemType)
    {
        return Items().Any(p => p.item.GetItemType() == itemType && p.item.GetVisibility() == ItemVisibility.PartiallyVisible);
    }

    public int CountVisibleItemsOfType(ItemType itemType)
    {
        return Items().Count(p => p.item.GetItemType() == itemType && IsUsable(p.item));
    }

    public List<Coordinate> FindAllItemsOfCertainType(ItemType itemType)
    {
        return Items().Where(p => p.item.GetItemType() == itemType).Select(p => p.coordinate).ToList();
    }

    public Coordinate FindFirstItemOfCertainType(ItemType itemType)
    {
        var found = FindAllItemsOfCertainType(itemType);
        return found.Count > 0 ? found[0] : Coordinate.Invalid;
    }

    public Coordinate FindFirstEmptySlot()
    {
        for (int y = 0; y < sizeY; y++)
        {
            for (int x = 0; x < sizeX; x++)
            {
                if (cells[y * sizeX + x] == null)
                {
                    return new Coordinate(x, y);
                }
            }
        }

        return Coordinate.Invalid;
    }

    public List<Coordinate> GetAllActivableAndVisibleItemsReadyToActivate()
    {
        return Items().Where(p => IsUsable(p.item) && p.item.DoesSupportActivation() && p.item.CanActivate())
            .Select(p => p.coordinate).ToList();
    }

    public List<Coordinate> FindSpawnableItemsThatCanSpawn()
    {
        return Items().Where(p => IsUsable(p.item) && p.item.DoesSupportSpawning() && p.item.CanSpawn())
            .Select(p => p.coordinate).ToList();
    }

    /// <summary>
    /// Two items of one mergeable type, neither hidden nor banned nor reserved: index 0 is the
    /// visible, movable one to drag and index 1 its target. MatchPartiallyVisible wants a
    /// partially visible target and FindCertainItem the searched type. Null when none is found.
    /// </summary>
    public List<Coordinate> FindMergePairSuggestion(SearchOptions searchOptions, HashSet<ItemType> reservedItems)
    {
        var banned = SearchOptions.GetBannedSearchItems();
        var candidates = Items().Where(p =>
            p.item.GetVisibility() != ItemVisibility.Hidden && p.item.DoesSupportMerge()
            && !banned.Contains(p.item.GetItemType()) && !reservedItems.Contains(p.item.GetItemType())
            && (searchOptions.searchType != SearchType.FindCertainItem || p.item.GetItemType() == searchOptions.itemType)).ToList();

        var pairs = new List<List<Coordinate>>();
        for (int i = 0; i < candidates.Count; i++)
        {
            for (int j = 0; j < candidates.Count; j++)
            {
                var (moverCoordinate, mover) = candidates[i];
                var (targetCoordinate, target) = candidates[j];
                if (i == j || mover.GetItemType() != target.GetItemType() || !IsUsable(mover) || !mover.CanBeMoved())
                {
                    continue;
                }
                if (searchOptions.searchType == SearchType.MatchPartiallyVisible && target.GetVisibility() != ItemVisibility.PartiallyVisible)
                {
                    continue;
                }
                pairs.Add(new List<Coordinate> { moverCoordinate, targetCoordinate });
            }
        }

        if (pairs.Count == 0)
        {
            return null;
        }

        if (searchOptions.searchType == SearchType.Random)
        {
            ShuffleHelper.ShuffleList(pairs);
        }

        return pairs[0];
    }

    #endregion

    #region Moves

    /// <summary>
    /// Only a visible, movable item moves. Onto an empty cell it moves; onto an item of its own
    /// mergeable type, visible or partially visible, it merges; onto another visible, movable item
    /// it swaps. Hidden and partially visible items are never moved or swapped.
    /// </summary>
    public MergeResult GetMoveResult(Coordinate from, Coordinate to, long time)
    {
        if (!IsValidCoordinate(from.x, from.y) || !IsValidCoordinate(to.x, to.y))
        {
            return MergeResult.InvalidPosition;
        }

        var mover = GetItemAtPosition(from);
        if (from == to || mover == null || mover.GetVisibility() != ItemVisibility.Visible || !mover.CanBeMoved())
        {
            return MergeResult.Nothing;
        }

        var target = GetItemAtPosition(to);
        if (target == null)
        {
            return MergeResult.Move;
        }

        if (target.GetVisibility() == ItemVisibility.Hidden)
        {
            return MergeResult.Nothing;
        }

        if (target.GetItemType() == mover.GetItemType() && mover.DoesSupportMerge() && target.DoesSupportMerge())
        {
            return MergeResult.MergeHappens;
        }

        if (target.GetVisibility() != ItemVisibility.Visible || !target.CanBeMoved())
        {
            return MergeResult.Nothing;
        }

        return MergeResult.Swap;
    }

    public void ProcessMove(Coordinate from, Coordinate to, long time)
    {
        var mover = GetItemAtPosition(from);
        cells[from.y * sizeX + from.x] = null;
        cells[to.y * sizeX + to.x] = mover;
        ApplyBoosts(time);
    }

    public void ProcessSwap(Coordinate from, Coordinate to, long time)
    {
        var mover = GetItemAtPosition(from);
        cells[from.y * sizeX + from.x] = GetItemAtPosition(to);
        cells[to.y * sizeX + to.x] = mover;
        ApplyBoosts(time);
    }

    /// <summary>
    /// The result of the merge takes the target cell. Hidden horizontal and vertical neighbours of
    /// it turn partially visible; with GameStateFlags.spawnExperienceOnMerge an experience item
    /// lands in a free cell nearby, and the result may also come out in a bubble by its BubbleOdds.
    /// </summary>
    public void ProcessMerge(Coordinate from, Coordinate to, long time)
    {
        var mover = GetItemAtPosition(from);
        var target = GetItemAtPosition(to);
        var resultType = mover.GetMergeResultItem();

        cells[from.y * sizeX + from.x] = null;
        SetItemAtPosition(to, new MergeItem(resultType, time, mover, target));

        foreach (var neighbour in to.GetNearHorizontalAndVertical())
        {
            var neighbourItem = GetItemAtPosition(neighbour);
            if (neighbourItem != null && neighbourItem.GetVisibility() == ItemVisibility.Hidden)
            {
                neighbourItem.UpdateVisibility(time);
            }
        }

        if (GameStateFlags.spawnExperienceOnMerge)
        {
            PlaceNear(to, ItemType.Experience_01, time, false);
        }

        if (TimeBasedRandom.Roll(time, 0, 100) < BubbleOdds.Get(resultType))
        {
            PlaceNear(to, resultType, time, true);
        }

        ApplyBoosts(time);
    }

    private Coordinate PlaceNear(Coordinate center, ItemType itemType, long time, bool insideBubble)
    {
        var placement = ActivationFormulas.formulas[ActivationPlacementStyle.NearRandomSpot];
        var positions = placement.GetActivationPlacementPositionsInPriorityOrder(center, IsCoordinateValidAndEmpty, GetBoardSize);
        if (positions.Count == 0)
        {
            return Coordinate.Invalid;
        }

        SetItemAtPosition(positions[0], ItemFactory.CreateItem(itemType, time, ItemVisibility.Visible, insideBubble));
        return positions[0];
    }

    #endregion

    #region Taps

    /// <summary>
    /// Takes one unit from the item's activation storage and places its output by the item's
    /// placement style; nothing happens when no cell is free. An item that reports its last
    /// activation turns into its decay result, or goes. Returns the cells that got new items.
    /// </summary>
    public List<Coordinate> ProcessActivationForCoordinate(int x, int y, long time)
    {
        var placed = new List<Coordinate>();
        var coordinate = new Coordinate(x, y);
        var item = GetItemAtPosition(coordinate);

        if (item == null || !IsUsable(item) || !item.DoesSupportActivation() || !item.CanActivate())
        {
            return placed;
        }

        var placement = ActivationFormulas.formulas[item.GetActivationPlacementStyle()];
        var positions = placement?.GetActivationPlacementPositionsInPriorityOrder(coordinate, IsCoordinateValidAndEmpty, GetBoardSize);
        if (positions == null || positions.Count == 0)
        {
            return placed;
        }

        int howMany = Math.Min(item.ItemsPerActivation(), positions.Count);
        var result = item.Activate();

        for (int i = 0; i < howMany; i++)
        {
            SetItemAtPosition(positions[i], ItemFactory.CreateItem(item.ActivationItemType(), time, ItemVisibility.Visible, false));
            placed.Add(positions[i]);
        }

        if (result == ActivationResult.ItemAddedAndRemoved)
        {
            var decayResult = ItemDefinitions.Get(item.GetItemType()).activationFeatures.decayAfterLastCycleResultItem;
            SetItemAtPosition(coordinate, decayResult == ItemType.None ? null : ItemFactory.CreateItem(decayResult, time, ItemVisibility.Visible, false));
        }

        ApplyBoosts(time);
        return placed;
    }

    /// <summary>
    /// A closed chest starts opening, unless another chest is opening; an opened one is filled with
    /// its rolled loot and drops one item per tap, and goes with the last one.
    /// </summary>
    public void ProcessChestClickForCoordinate(int x, int y, long time)
    {
        var coordinate = new Coordinate(x, y);
        var chest = GetItemAtPosition(coordinate);

        if (chest == null || !IsUsable(chest) || !chest.IsChest())
        {
            return;
        }

        if (chest.CanBeOpened())
        {
            if (!IsOpeningChest(time))
            {
                chest.StartChestOpen(time);
            }
            return;
        }

        if (!chest.IsReadyForOpen(time))
        {
            return;
        }

        if (!chest.IsLootable())
        {
            chest.FillChestWithLoot(time);
        }

        var takeResult = chest.TakeItemFromChest();
        if (takeResult == TakeItemFromChestResult.Nothing)
        {
            return;
        }

        var positions = new TotalRandomChestLootPlacement().GetChestLootPlacementPositionsInPriorityOrder(coordinate, IsCoordinateValidAndEmpty, GetBoardSize);
        if (positions.Count == 0)
        {
            return;
        }

        SetItemAtPosition(positions[0], ItemFactory.CreateItem(chest.GetOneLoot(), time, ItemVisibility.Visible, false));

        if (takeResult == TakeItemFromChestResult.ItemAddedAndChestRemoved)
        {
            SetItemAtPosition(coordinate, null);
        }

        ApplyBoosts(time);
    }

    /// <summary>
    /// Removes a visible collectable and returns what it yields; an empty list when there is
    /// nothing to collect there.
    /// </summary>
    public List<(Currencies, int)> ProcessCollectForCoordinate(int x, int y, long time)
    {
        var collected = new List<(Currencies, int)>();
        var coordinate = new Coordinate(x, y);
        var item = GetItemAtPosition(coordinate);

        if (item == null || !IsUsable(item) || !item.IsCollectable())
        {
            return collected;
        }

        collected.Add(item.GetCollectionReward());
        SetItemAtPosition(coordinate, null);
        ApplyBoosts(time);
        return collected;
    }

    public bool IsOpeningChest(long time)
    {
        return Items().Any(p => p.item.IsChest() && p.item.IsOpening(time));
    }

    public void RemoveItem(Coordinate coordinate, long time)
    {
        SetItemAtPosition(coordinate, null);
        ApplyBoosts(time);
    }

    #endregion

    #region Time

    /// <summary>
    /// The earliest time at which a visible item has something to do (decay, a storage fill that
    /// can happen, a bubble ending, a chest finishing), at most maxTime.
    /// </summary>
    public long GetTimeOfNextBoardItemAction(long maxTime)
    {
        long next = maxTime;

        foreach (var (_, item) in Items())
        {
            if (item.GetVisibility() != ItemVisibility.Visible)
            {
                continue;
            }

            next = Math.Min(next, item.GetEstimatedLifeEndTime());

            if (!spawningPaused && item.DoesSupportActivation() && !item.IsActivationStorageFull())
            {
                next = Math.Min(next, item.GetNextEstimatedActivationStorageFillStep());
            }

            if (!spawningPaused && item.DoesSupportSpawning() && !item.IsSpawnStorageFull())
            {
                next = Math.Min(next, item.GetNextEstimatedSpawnStorageFillStep());
            }

            if (item.IsInsideBubble())
            {
                next = Math.Min(next, item.GetBubbleEndTime());
            }

            if (item.IsChest() && !item.CanBeOpened() && !item.IsLootable())
            {
                next = Math.Min(next, item.GetChestEstimatedOpeningTimeInMilliseconds());
            }
        }

        return next;
    }

    /// <summary>
    /// Replays, earliest first, every item event due by time, each at its own due time, so that
    /// what one event changes is seen by the next. An event that cannot happen (full storage,
    /// paused spawning) is passed over.
    /// </summary>
    public void RunAutomaticStepsUntilReachesTime(long time)
    {
        var passedOver = new HashSet<(Coordinate, ItemActionType)>();

        while (true)
        {
            var due = Items()
                .SelectMany(p => p.item.GetEventsUntilTime(time).Select(e => (time: e.Item1, p.coordinate, type: e.Item2)))
                .Where(e => !passedOver.Contains((e.coordinate, e.type)))
                .Where(e => !spawningPaused || (e.type != ItemActionType.ActivationStorageFill && e.type != ItemActionType.SpawnStorageFill))
                .OrderBy(e => e.time)
                .Take(1)
                .ToList();

            if (due.Count == 0)
            {
                break;
            }

            var (eventTime, coordinate, actionType) = due[0];
            if (!ProcessItemEvent(coordinate, actionType, eventTime))
            {
                passedOver.Add((coordinate, actionType));
            }
        }

        ApplyBoosts(time);
    }

    private bool ProcessItemEvent(Coordinate coordinate, ItemActionType actionType, long time)
    {
        var item = GetItemAtPosition(coordinate);

        switch (actionType)
        {
            case ItemActionType.Decay:
                var decayType = item.GetDecayItemType();
                SetItemAtPosition(coordinate, decayType == ItemType.None ? null : ItemFactory.CreateItem(decayType, time, ItemVisibility.Visible, false));
                return true;

            case ItemActionType.BubbleDies:
                SetItemAtPosition(coordinate, ItemFactory.CreateItem(item.GetBubbleReplacementItem(), time, ItemVisibility.Visible, false));
                return true;

            case ItemActionType.ActivationStorageFill:
                return item.TryToFillActivationStorage(time, time);

            case ItemActionType.SpawnStorageFill:
                bool filled = item.TryToFillSpawnStorage(time, time);
                bool spawned = SpawnStoredItems(coordinate, item, time);
                return filled || spawned;
        }

        return false;
    }

    /// <summary>
    /// A spawner puts its stored units on the board by its spawn placement while cells are free.
    /// </summary>
    private bool SpawnStoredItems(Coordinate coordinate, MergeItem spawner, long time)
    {
        var placement = SpawnFormulas.formulas[spawner.GetSpawnStyle()];
        bool spawnedAny = false;

        while (!spawningPaused && placement != null && spawner.CanSpawn())
        {
            var positions = placement.GetSpawnPositionsInPriorityOrder(coordinate, IsCoordinateValidAndEmpty);
            if (positions.Count == 0 || !spawner.Spawn())
            {
                break;
            }

            for (int i = 0; i < Math.Min(spawner.ItemsPerSpawn(), positions.Count); i++)
            {
                SetItemAtPosition(positions[i], ItemFactory.CreateItem(spawner.SpawnsItemType(), time, ItemVisibility.Visible, false));
            }
            spawnedAny = true;
        }

        return spawnedAny;
    }

    /// <summary>
    /// Each booster sets the time multiplier of the items in its area (BoostFormulas); an item
    /// that left every area gets the plain multiplier back.
    /// </summary>
    private void ApplyBoosts(long time)
    {
        var factors = new Dictionary<Coordinate, float>();

        foreach (var (coordinate, item) in Items())
        {
            var area = item.GetVisibility() == ItemVisibility.Visible && item.IsBooster() ? item.GetBoostArea() : null;
            if (area == null)
            {
                continue;
            }

            foreach (var target in area.GetAllBoostedCoordinates(coordinate, c => GetItemAtPosition(c) != null && !GetItemAtPosition(c).IsBooster(), GetBoardSize))
            {
                float factor = item.GetBoosterFactor();
                factors[target] = factors.TryGetValue(target, out float other) ? Math.Min(other, factor) : factor;
            }
        }

        foreach (var (coordinate, item) in Items())
        {
            bool boosted = factors.TryGetValue(coordinate, out float factor) && factor < 1f;
            if (boosted && !item.IsItemUnderBoostEffect())
            {
                item.SetTimeMultiplier(factor, time);
            }
            else if (!boosted && item.IsItemUnderBoostEffect())
            {
                item.ResetTimeMultiplier(time);
            }
        }
    }

    public void PauseSpawning(long now)
    {
        if (spawningPaused)
        {
            return;
        }

        spawningPaused = true;
        spawningPausedAt = now;
        foreach (var (_, item) in Items())
        {
            item.PauseSpawning();
        }
    }

    /// <summary>
    /// Fill times move later by the part of the pause that their timers waited through: a timer
    /// started during the pause (a new item, a skip) waited only since it started.
    /// </summary>
    public void ResumeSpawning(long now)
    {
        if (!spawningPaused)
        {
            return;
        }

        spawningPaused = false;
        foreach (var (_, item) in Items())
        {
            item.ResumeSpawning(now, now - Math.Max(spawningPausedAt, item.GetLastFillStartTime()));
        }
    }

    /// <summary>
    /// Brings every item's fills forward by time, as if that much time had passed.
    /// </summary>
    public void SkipSpawningTime(long now, long time)
    {
        foreach (var (coordinate, item) in Items().ToList())
        {
            item.SkipTime(now, time);
            if (item.DoesSupportSpawning())
            {
                SpawnStoredItems(coordinate, item, now);
            }
        }
    }

    #endregion
}
