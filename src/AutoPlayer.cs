/*
 * Drives the merge board automatically as a balancing simulation. StartSimulation resets the run
 * state, then either loops Tick synchronously or schedules it from a coroutine that restarts
 * itself. Each Tick performs the first action that applies from a fixed priority chain: level up,
 * area unlock, merge goal, chest, merge, activation, and otherwise clearing space and jumping time
 * forward. Every Tick ends in LateTickActions, which records snapshots, removes sink and listed
 * items, collects rewards and flushes the debug text gathered in strb. Snapshots are kept as
 * SimulationBoardState objects and turned into CSV text when the run stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using Random = UnityEngine.Random;
using System.Linq;

public class AutoPlayer : MonoBehaviour
{
	//controlls
	[Header("Global Variables")]
	public bool instantSimulation = false;

	[Space(20f, order = 0)]
	[Header("Instant Sim", order = 1)]
	public bool untilBoardFullAndNoMergesPossible = false;

	[Space(20f, order = 0)]
	[Header("Realtime Sim", order = 1)]
	[Range(1f, 10f)]
	[Tooltip("Time that it takes for player to complete one action.")]
	public float actionDuration = 1f;
	/// <summary>
	/// Seconds waited between realtime ticks; it is also compared against actionDuration when the
	/// CSV time column is chosen.
	/// </summary>
	public float tickDelay = 0f;
	/// <summary>
	/// Rebuilds the visible board after each tick; StartSimulation forces it off for instant runs.
	/// </summary>
	public bool reconstructBoardAfterEveryTick = false;
	public bool saveSnapshots = false;
	public bool useSinks = false;
	public bool writeToFile = false;
	/// <summary>
	/// Gates both hotspot completion steps in Tick and the hotspot activation that runs shortly
	/// after Start.
	/// </summary>
	public bool removeMergeGoalItems = false;

	/// <summary>
	/// Item types that get a CSV column; when the list is empty, every ItemType value gets a
	/// column.
	/// </summary>
	public List<ItemType> itemsToWriteToFile = new List<ItemType>();
	/// <summary>
	/// Each tick removes at most the first found item of each listed type.
	/// </summary>
	public List<ItemType> itemsToInstantRemove = new List<ItemType>();

	/// <summary>
	/// Each tick collects from at most the first found item of each listed type.
	/// </summary>
	public List<ItemType> itemsToCollect = new List<ItemType>();

	//number of actions aka number of calls for Tick()
	public int actionsToSimulate = 1000;

	[Space(20f, order = 0)]
	[Header("Debug Variables", order = 1)]
	public bool printToConsole = true;

	//variables
	private UnityBoardController boardController;
	private MergeBoard mergeBoard;
	private Coroutine simulationCoroutine;
	private StringBuilder strb = new StringBuilder();
	private DebugManager debugManager;
	/// <summary>
	/// Gets one entry per tick while saveSnapshots is on, and is cleared at the start of every run.
	/// </summary>
	private readonly List<SimulationBoardState> boardStates = new List<SimulationBoardState>();
	/// <summary>
	/// Maps seconds since start to the item type to delete; an entry is dropped once its item has
	/// been deleted.
	/// </summary>
	private Dictionary<long, ItemType> sinks;

	/// <summary>
	/// Timer milliseconds at run start; elapsed times in the log, the CSV and the sink checks are
	/// all measured from it.
	/// </summary>
	public long SimulationStartTimestamp { get; private set; }
	/// <summary>
	/// The level last acted on; if experience later yields a higher level, Tick counts that as a
	/// level up.
	/// </summary>
	public int PlayerLevel { get; private set; }

	private void Start()
	{
		debugManager = FindObjectOfType<DebugManager>();
		// Called by name through Invoke one second after Start.
		Invoke("MarkHotspots", 1);
	}

	void MarkHotspots()
	{
		if (this.removeMergeGoalItems)
		{
			HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayRemoveTrash1);
			HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayGateRemoveLongGrass);
			HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayRemoveGrass);
		}
	}

	public void StartSimulation()
	{
		this.SimulationStartTimestamp = Timer.GetCurrentTimeInUnixMilliseconds();
		boardStates.Clear();
		// A new copy is made each run, so removals leave all three entries of the static table in
		// place for the next run.
		sinks = new Dictionary<long, ItemType>(SimulationItemSinks.GetSinks());

		DirectorEventGroups.CompleteAllEventGroupsForDebugging();
		boardController = UnityBoardController.singleton;
		mergeBoard = boardController.GetCurrentMergeBoard();

		// Sets the baseline level, so only levels gained during the run trigger HandleLevelUp.
		PlayerLevel = PlayerLevelProgression.GetPlayerLevelByExperience((int)PlayerDataManager.wallet.GetAmountOfExperience());

		if (instantSimulation)
		{
			//no point in reconstructing board here
			reconstructBoardAfterEveryTick = false;
			if (untilBoardFullAndNoMergesPossible)
			{
				// int.MaxValue acts as no limit, so the loop ends only when
				// BoardIsFullWithNoMerges reports true.
				SimulateActions(int.MaxValue);
			}
			else
			{
				SimulateActions(actionsToSimulate);
			}
		}
		else
		{
			simulationCoroutine = StartCoroutine(CoroutineTick(tickDelay));
		}
	}

	private void SimulateActions(int count)
	{
		for (var i = 0; i < count; i++)
		{
			Tick();
			// Checked after every action; for example, a board that fills on the 40th tick logs 40
			// actions and stops early.
			if (BoardIsFullWithNoMerges())
			{
				// Measured on Timer, the same clock that JumpToNextBoardEvent shifts through its
				// offset.
				var current = TimeSpan.FromMilliseconds(Timer.GetCurrentTimeInUnixMilliseconds());
				var start = TimeSpan.FromMilliseconds(SimulationStartTimestamp);
				var diff = current - start;
				Debug.Log($"Board is full after {i + 1} actions. Took {diff.TotalSeconds} seconds of gameplay.");
				break;
			}
		}

		// Runs whether the loop reached its count or broke early, so the board is rebuilt and the
		// CSV produced in both cases.
		StopSimulation();
	}

	public void StopSimulation()
	{
		if (simulationCoroutine != null)
		{
			StopCoroutine(simulationCoroutine);
		}
		// Brings the displayed board in line with the simulated state, which instant runs never
		// rebuild per tick.
		UnityBoardController.singleton.ReconstructBoard();

		// The CSV is produced only off mobile platforms and only when writeToFile is set.
		if (!Application.isMobilePlatform)
		{
			if (this.writeToFile)
			{
				WriteBoardSnapshotsToFile();
			}
		}
	}

	private IEnumerator CoroutineTick(float delay)
	{
		Tick();
		yield return new WaitForSeconds(delay);
		// Each run ticks once, waits, then starts its successor and stores it, so StopSimulation
		// stops the most recent link of the chain.
		simulationCoroutine = StartCoroutine(CoroutineTick(delay));
	}

	/*
		logic of actions we want to take
		If level up just happen: if there needs to be a spawner placed as a consequence, do it. handle chest open if needed 
		Complete area unlock things if it is possible with resources currently at the board
		Try merge a pair. 
		Try collect any resource as soon it is ready to collect. Do it every tick 
		Activate any item that can be activated. 
		(also collect?)
		Remove any item that has been in the instant remove list. 
	*/
	private void Tick()
	{
		// Exactly one branch runs per call, and their order sets priority; for example, a pending
		// level up delays merges until the next tick. Every branch ends in LateTickActions with
		// the current Timer time and a label that is used in the snapshot and the CSV.
		string action;
		if (this.LevelUpHappened())
		{
			action = "Level UP";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}
		else if (this.CompleteFirstCompletableAreaUnlock())
		{
			action = "New Area Unlocked";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}
		else if (this.CompleteFirstCompletableMergeGoal())
		{
			action = "Merge Goal Completed";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}
		else if (this.TryOpenChests())
		{
			action = "ChestOpened";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);

		}
		else if (this.FindAndMergePair())
		{
			action = "Merge";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}

		else if (this.FindAndActivateItem())
		{
			action = "Activation";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}
		else
		{
			// Runs only when nothing else applied; its result is not used, and the jump that
			// follows advances time to the board's next timed event.
			this.ClearSpaceForSpawner();
			this.JumpToNextBoardEvent();
			action = "Jump";
			LateTickActions(Timer.GetCurrentTimeInUnixMilliseconds(), action);
		}
	}

	/*
		Actions that need to happen regardless of the current action for now. 
		If this list all needs to go one after a face or situation,
		we can refactor to be stepwise in the tick action.
	*/
	private void LateTickActions(long currentTime, string action)
	{
		// The snapshot is taken before sink removal, collection and instant removal, so it records
		// the board right after the tick's action.
		if (this.saveSnapshots)
		{
			WriteBoardSnapshot(currentTime, action);
		}

		if (this.useSinks)
		{
			this.CheckAndRemoveSinkItems(currentTime);
		}

		// Runs on every tick, whichever action the tick took.
		this.CollectCollectables(currentTime);

		this.CheckAndRemoveItems(currentTime);

		if (printToConsole)
		{
			Debug.Log($"SIM TICK at + {currentTime}\n{strb}");
		}

		// Cleared so that each tick's log contains only its own SimDebug lines.
		strb.Clear();
		if (reconstructBoardAfterEveryTick)
		{
			boardController.ReconstructBoard();
		}
	}

	private bool LevelUpHappened()
	{
		// Experience is cast to int before the level lookup.
		if (PlayerLevel < PlayerLevelProgression.GetPlayerLevelByExperience((int)PlayerDataManager.wallet.GetAmountOfExperience()))
		{
			HandleLevelUp();
			return true;
		}
		return false;
	}

	private void JumpToNextBoardEvent()
	{
		var currentTimestamp = Timer.GetCurrentTimeInUnixMilliseconds();

		var jumpTimestamp = mergeBoard.GetTimeOfNextBoardItemAction(long.MaxValue);
		// The offset grows by exactly the gap: at 10,000 ms with the next action at 25,000 ms,
		// 15,000 ms is added before the board runs its automatic steps up to 25,000.
		Timer.AddMillisecondsToOffset(jumpTimestamp - currentTimestamp);
		mergeBoard.RunAutomaticStepsUntilReachesTime(jumpTimestamp);

		SimDebug($"Jumping from: <color=red>{currentTimestamp}</color> to: <color=red>{jumpTimestamp}</color> Difference: <color=red>{jumpTimestamp - currentTimestamp}</color>");
	}

	public void HandleLevelUp()
	{
		this.PlayerLevel = PlayerLevelProgression.GetPlayerLevelByExperience((int)PlayerDataManager.wallet.GetAmountOfExperience());
		// Storing the new level here stops LevelUpHappened from firing again; a jump from level 3
		// to 5 in one tick yields one chest and sets the level to 5.
		PlayerDataManager.progressState.SetCurrentPlayerLevel(PlayerLevel);

		// Add chest to board
		debugManager.AddNewItemToBoard(ItemType.ChestBasic_01);
	}

	private bool TryOpenChests()
	{
		bool chestControllerHasAutoOpenedChest = false;
		SimDebug("Trying to open a chest");

		// Every chest is visited, so one call can click several ready chests and also start
		// opening another.
		List<Coordinate> allItems = mergeBoard.FindAllItemsOfCertainType(ItemType.ChestBasic_01);
		foreach (Coordinate itemCoord in allItems)
		{
			if (itemCoord != Coordinate.Invalid)
			{
				MergeItem chestItem = mergeBoard.GetItemAtPosition(itemCoord);

				if (chestItem != null)
				{
					// A ready or lootable chest is clicked through the board; this is the only
					// case that makes the method return true.
					if (chestItem.IsReadyForOpen(Timer.GetCurrentTimeInUnixMilliseconds()) || chestItem.IsLootable()) //chest is ready for opening or lootable
					{
						var currentChestOpeningState = ChestOpeningState.CanBeOpened;
						SimDebug($"Chest state {currentChestOpeningState}");
						mergeBoard.ProcessChestClickForCoordinate(itemCoord.x, itemCoord.y, Timer.GetCurrentTimeInUnixMilliseconds());
						chestControllerHasAutoOpenedChest = true;
					}
					else if (chestItem.IsOpening(Timer.GetCurrentTimeInUnixMilliseconds())) // chest is being opened
					{
						var currentChestOpeningState = ChestOpeningState.Opening;
						SimDebug($"Chest state {currentChestOpeningState}");
					}
					else // chest will be started to open
					{
						var currentChestOpeningState = ChestOpeningState.Default;
						// A new opening starts only when the board reports no chest already
						// opening, and a chest that stays idle is retried on later ticks.
						if (!mergeBoard.IsOpeningChest(Timer.GetCurrentTimeInUnixMilliseconds()))
						{
							chestItem.StartChestOpen(Timer.GetCurrentTimeInUnixMilliseconds());
							SimDebug($"Chest state {currentChestOpeningState}");
						}
					}
				}
			}
		}
		return chestControllerHasAutoOpenedChest;
	}

	private bool CompleteFirstCompletableMergeGoal()
	{
		if (!removeMergeGoalItems)
		{
			return false;
		}

		var now = Timer.GetCurrentTimeInUnixMilliseconds();

		var readyHotspots = HotspotController.singleton.GetCompletableHotspots();
		if (readyHotspots.Count > 0)
		{
			// Only the first completable hotspot is forced per tick; the rest wait for later
			// ticks.
			var hotspotMarker = readyHotspots.FirstOrDefault();
			if (hotspotMarker && HotspotController.singleton.ForceCompleteHotspot(hotspotMarker.uniqueId))
			{
				SimDebug("Completed merge goal: " + hotspotMarker.uniqueId);
				return true;
			}
		}

		return false;
	}

	private bool CompleteFirstCompletableAreaUnlock()
	{
		if (!removeMergeGoalItems)
		{
			return false;
		}

		var now = Timer.GetCurrentTimeInUnixMilliseconds();

		var readyHotspots = HotspotController.singleton.GetCompletableAreaHotspots();
		if (readyHotspots.Count > 0)
		{
			// Same pattern as merge goals, but checked earlier in Tick, so area unlocks take
			// priority.
			var hotspotMarker = readyHotspots.FirstOrDefault();
			if (hotspotMarker && HotspotController.singleton.ForceCompleteHotspot(hotspotMarker.uniqueId))
			{
				SimDebug("Unlocked area: " + hotspotMarker.uniqueId);
				return true;
			}
		}

		return false;
	}

	private void CollectCollectables(long currentTime)
	{
		foreach (var item in itemsToCollect)
		{
			// Only the first item of each type is collected per tick.
			var playerTree = mergeBoard.FindFirstItemOfCertainType(item);
			if (playerTree != Coordinate.Invalid)
			{
				var cardMetaData = mergeBoard.GetItemAtPosition(playerTree);
				var collectedCurrency = cardMetaData.GetCollectionReward();
				// Item1 of the reward names the currency; collection is skipped while that
				// currency is at its wallet maximum, which leaves the item in place.
				if (!PlayerDataManager.wallet.IsWalletAtMax(collectedCurrency.Item1))
				{
					var collectables = mergeBoard.ProcessCollectForCoordinate(playerTree.x, playerTree.y, currentTime);
					// The reward is added only when the board reports at least one collected
					// entry.
					if (collectables.Count > 0)
					{
						var result = PlayerDataManager.wallet.AddCurrency(collectedCurrency).Item1;
					}
				}
			}
		}
	}

	private MergeResult ProcessMergeOrMoveAttempt(Coordinate fromPosition, Coordinate toPosition, long timeForMergeOrMove)
    {
		// Any other result leaves the board untouched but is still returned to the caller.
		var result = mergeBoard.GetMoveResult(fromPosition, toPosition, timeForMergeOrMove);
		switch (result)
		{
			case MergeResult.Move:
				mergeBoard.ProcessMove(fromPosition, toPosition, timeForMergeOrMove);
				break;
			case MergeResult.Swap:
				mergeBoard.ProcessSwap(fromPosition, toPosition, timeForMergeOrMove);
				break;
			case MergeResult.MergeHappens:
				mergeBoard.ProcessMerge(fromPosition, toPosition, timeForMergeOrMove);
				break;
		}
		return result;
	}

	private bool BoardIsFullWithNoMerges()
	{
		var plainSearchOptions = new SearchOptions(SearchType.Random);
		var reservedItems = new HashSet<ItemType>();
		var result = mergeBoard.FindMergePairSuggestion(plainSearchOptions, reservedItems);

		// Full means there is no empty slot and no merge suggestion; one free slot is enough to
		// keep the run going.
		return mergeBoard.FindFirstEmptySlot() == Coordinate.Invalid && result == null;
	}

	private bool FindAndMergePair()
	{
		//search for a valid merge pair from either on screen, or from somewhere in the board
		var plainSearchOptions = new SearchOptions(SearchType.Random);
		var reservedItems = new HashSet<ItemType>();
		var result = mergeBoard.FindMergePairSuggestion(plainSearchOptions, reservedItems);

		if (result != null)
		{
			Coordinate itemToMove = result[0];
			Coordinate fromPosition = result[1];
			if (itemToMove != Coordinate.Invalid && fromPosition != Coordinate.Invalid)
			{
				SimDebug($"Found pair suggestion: {mergeBoard.GetItemAtPosition(itemToMove).GetItemType()}. Attempting merge...");
				// If the first item of the pair is not visible, the two coordinates trade roles so
				// that the visible item is the one moved onto the other.
				if (mergeBoard.GetItemAtPosition(itemToMove).GetVisibility() != ItemVisibility.Visible)
				{
					//swap
					var tmp = itemToMove;
					itemToMove = fromPosition;
					fromPosition = tmp;
				}
				var mergeResult = ProcessMergeOrMoveAttempt(itemToMove, fromPosition, Timer.GetCurrentTimeInUnixMilliseconds());
				SimDebug($"Merge result: {mergeResult}");
				// A Move or Swap changes the board but returns false, so Tick goes on to try an
				// activation in the same call.
				return mergeResult == MergeResult.MergeHappens;
			}
		}
		return false;
	}

	private bool FindAndActivateItem()
	{
		SimDebug("Finding items that can activate...");
		var activableItems = mergeBoard.GetAllActivableAndVisibleItemsReadyToActivate();
		SimDebug($"Found items that can activate: {activableItems.Count}");
		if (activableItems.Count > 0)
		{
			// Every path through the loop body returns, so only the first activable item is
			// handled per call.
			foreach (var activableItem in activableItems)
			{
				//clear space for spawns if neede for this activation
				var activationPlacementStyle = mergeBoard.GetItemAtPosition(activableItem).GetActivationPlacementStyle();
				var placementModel = ActivationFormulas.formulas[activationPlacementStyle];
				//find all possible spawn slot currently open
				var possibleSlots = placementModel.GetActivationPlacementPositionsInPriorityOrder(activableItem, mergeBoard.IsCoordinateValidAndEmpty, mergeBoard.GetBoardSize);
				// When the item's placement pattern has no empty slot, a random slot from that
				// pattern is emptied first by moving its item to the first free slot on the board.
				if (possibleSlots.Count == 0)
				{
					SimDebug("Found activable item, but no space to spawn it.");
					//NoEmptySlotFoundForActivation. looking for valid place to move the item instead
					var anyValidSlots = placementModel.GetActivationPlacementPositionsInPriorityOrder(activableItem, mergeBoard.IsValidCoordinate, mergeBoard.GetBoardSize);
					// Random.Range with int bounds excludes the upper bound, so any slot can be
					// chosen; an empty list throws here.
					Coordinate randomSpawneableSlot = anyValidSlots[Random.Range(0, anyValidSlots.Count)];
					var firstEmptySlot = mergeBoard.FindFirstEmptySlot();
					if (firstEmptySlot != Coordinate.Invalid)
					{
						//move the selected candidate to a free slot
						ProcessMergeOrMoveAttempt(randomSpawneableSlot, firstEmptySlot, Timer.GetCurrentTimeInUnixMilliseconds());
					}
					else
					{
						SimDebug("No more space.");
						return false;
						//board is full and the selected activable will move another spawable to an invalid position
						//we suspend further simulation if this happens as it should not be possible
					}
				}
				// Reached either when the pattern already had an empty slot or after one was freed
				// by the move above.
				mergeBoard.ProcessActivationForCoordinate(activableItem.x, activableItem.y, Timer.GetCurrentTimeInUnixMilliseconds());
				SimDebug("Item successfully activated.");
				return true;
			}
		}
		return false;
	}

	private bool ClearSpaceForSpawner()
	{
		SimDebug("Clearing space for items that can spawn...");
		var spawnableItems = mergeBoard.FindSpawnableItemsThatCanSpawn();
		SimDebug($"Found items that can spawn: {spawnableItems.Count}");
		if (spawnableItems.Count > 0)
		{
			// Unlike activation, a spawner with no visible neighbour or no free board slot is
			// skipped and the next one is tried.
			foreach (var spawnableItem in spawnableItems)
			{
				//clear space for spawns if neede for this activation
				var spawnStyle = mergeBoard.GetItemAtPosition(spawnableItem).GetSpawnStyle();
				var placementModel = SpawnFormulas.formulas[spawnStyle];
				//find all possible spawn slot currently open
				var possibleSlots = placementModel.GetSpawnPositionsInPriorityOrder(spawnableItem, mergeBoard.IsCoordinateValidAndEmpty);
				if (possibleSlots.Count == 0)
				{
					SimDebug("Found spawner item, but no space for it to spawn to.");
					//NoEmptySlotFoundForSpawn. looking for valid place to move the item instead
					var anyValidSlots = placementModel.GetSpawnPositionsInPriorityOrder(spawnableItem, mergeBoard.IsValidCoordinate).Where(c => mergeBoard.GetItemAtPosition(c).GetVisibility() == ItemVisibility.Visible).ToList();
					// With no visible neighbour to move away, the next spawner is tried instead.
					if (anyValidSlots.Count == 0)
					{
						continue;
					}
					// The neighbour to move is picked at random among the visible slots in the
					// spawn pattern.
					var randomSpawneableSlot = anyValidSlots[Random.Range(0, anyValidSlots.Count)];
					var firstEmptySlot = mergeBoard.FindFirstEmptySlot();
					if (firstEmptySlot != Coordinate.Invalid)
					{
						SimDebug("Found a valid coordinated and moved the item there.");
						//move the selected candidate to a free slot
						var result = this.ProcessMergeOrMoveAttempt(randomSpawneableSlot, firstEmptySlot, Timer.GetCurrentTimeInUnixMilliseconds());
						// Returns after the first move, so at most one item is relocated per call.
						return true;
					}
					continue;
				}
				SimDebug($"Found a spawner at {spawnableItem} with at least one valid spawn slot.");
				// A spawner that already has a free slot needs no move and ends the search.
				return true;
			}
		}
		return false;
	}

	private void SimDebug(string str)
	{
		// Text collected here is printed and cleared at the end of the tick in LateTickActions.
		strb.AppendLine(str);

	}

	private void WriteBoardSnapshot(long t, string action)
	{
		// The state object computes per-type counts now, so later board changes do not alter it.
		boardStates.Add(new SimulationBoardState(t, PlayerLevel , action, mergeBoard));
	}

	private void WriteBoardSnapshotsToFile()
	{
		// Builds the CSV and sends it to Debug.Log: a header of time, level, action and one column
		// per tracked item type, followed by one row per snapshot.
		var csv = new StringBuilder();
		csv.Append("Elapsed Time (s),PlayerLVL,Action");
		if (itemsToWriteToFile.Count > 0)
		{
			foreach (var item in itemsToWriteToFile)
			{
				csv.Append($",{item}");
			}
		}
		else
		{
			var itemTypes = Enum.GetValues(typeof(ItemType));
			foreach (ItemType itemType in itemTypes)
            {
				csv.Append($",{itemType}");
			}
		}
		csv.AppendLine();

		foreach (var state in boardStates)
		{
			var current = TimeSpan.FromMilliseconds(state.timestamp);
			var start = TimeSpan.FromMilliseconds(SimulationStartTimestamp);
			var diff = (current - start);
			// Elapsed seconds are truncated to int first; with 12.7 s elapsed and actionDuration 2
			// the cell is 24, while with actionDuration not above tickDelay it is 12.
			if (actionDuration > tickDelay)
			{
				csv.Append($"{((int)diff.TotalSeconds) * actionDuration }");
			}
			else
			{
				csv.Append($"{((int)diff.TotalSeconds)}");
			}
			csv.Append($",{state.playerLevel}");
			csv.Append($",{state.action}");
			if (itemsToWriteToFile.Count > 0)
			{
				foreach (var item in itemsToWriteToFile)
				{
					// These lookups succeed because each snapshot holds a count for every ItemType
					// value.
					csv.Append($",{state.itemCounts[item]}");
				}
			}
			else
			{
				var itemTypes = Enum.GetValues(typeof(ItemType));
				foreach (ItemType itemType in itemTypes)
				{
					csv.Append($",{state.itemCounts[itemType]}");
				}
			}
			csv.AppendLine();
		}
		Debug.Log(csv);
	}

	private void CheckAndRemoveSinkItems(long currentTimestamp)
	{
		var current = TimeSpan.FromMilliseconds(currentTimestamp);
		var start = TimeSpan.FromMilliseconds(SimulationStartTimestamp);
		var diff = (current - start);
		List<long> removalKeys = new List<long>();
		foreach (var kvp in sinks)
		{
			// Keys are seconds since start; at 125 s the 60 and 120 entries are due and the 3000
			// entry is not.
			if (diff.TotalSeconds >= kvp.Key)
			{
				// A due entry whose item is not on the board stays in the table and is retried on
				// the next tick.
				var item = mergeBoard.FindFirstItemOfCertainType(kvp.Value);
				if (item != Coordinate.Invalid)
				{
					mergeBoard.RemoveItem(item, currentTimestamp);
					removalKeys.Add(kvp.Key);
					SimDebug($"Deleted sink item: {kvp.Value}");
				}
			}
		}
		foreach (var key in removalKeys)
		{
			// Removal happens after the loop because the dictionary cannot change while it is
			// enumerated; only this run's copy of the shared table is changed.
			sinks.Remove(key);
		}
	}

	private void CheckAndRemoveItems(long currentTimestamp)
	{
		if (this.itemsToInstantRemove.Count > 0)
		{
			foreach (var item in this.itemsToInstantRemove)
			{
				// Only the first matching item of each type is removed per tick.
				var placedItem = mergeBoard.FindFirstItemOfCertainType(item);
				if (placedItem != Coordinate.Invalid)
				{
					mergeBoard.RemoveItem(placedItem, currentTimestamp);
					SimDebug($"Instant deleted item: {item}");
				}
			}
		}

	}

}

/// <summary>
/// Read-only record of one tick: its time, level, action label and the count of visible items for
/// every ItemType.
/// </summary>
public class SimulationBoardState
{

	public long timestamp { get; }
	public string action { get; }
	public int playerLevel { get; }
	public Dictionary<ItemType, int> itemCounts { get; } = new Dictionary<ItemType, int>();

	public SimulationBoardState(long timestamp, int playerLevel, string action, MergeBoard mergeBoard)
	{
		this.timestamp = timestamp;
		this.action = action;
		this.playerLevel = playerLevel;
		var itemTypes = Enum.GetValues(typeof(ItemType));
		foreach (ItemType itemType in itemTypes)
		{
			itemCounts.Add(itemType, mergeBoard.CountVisibleItemsOfType(itemType));
		}
	}
}

/*
	Sinks are for setting up configs for deleting items from the board after a certain time has passed. 
*/

public static class SimulationItemSinks
{
	/// <summary>
	/// Keys are seconds since simulation start and values are the type to delete; GetSinks hands
	/// out this shared instance, which StartSimulation copies.
	/// </summary>
	static Dictionary<long, ItemType> sinkTimes = new Dictionary<long, ItemType>
	{
		{60, ItemType.GardenGloves_03},
		{120, ItemType.GardenGloves_03},
		{3000, ItemType.GardenGloves_03}
	};

	public static Dictionary<long, ItemType> GetSinks()
	{
		return sinkTimes;
	}
}
