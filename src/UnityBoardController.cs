/*
 * The merge board screen. It owns the garage board that PlayerDataManager keeps, shows each cell's
 * item through a pooled BoardItemHandler, and turns taps, long presses and drags into board rules.
 * Every frame it lets the board's time run up to the game clock and shows what changed; a change
 * is told to the Director and the HotspotController. The selected item's status bar offers Open
 * (fast-open a chest, break a bubble), Sell and the item's merge chain.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class UnityBoardController : MonoBehaviour
{
    /// <summary>
    /// Seven columns by nine rows; every per-cell array here is sized from these two values, and
    /// every loop over cells runs x within y across them.
    /// </summary>
    private static readonly int boardSizeX = 7;
    private static readonly int boardSizeY = 9;

    /// <summary>
    /// The board's place on the 1080 × 1920 screen: the top-left corner of cell (0, 0) and the cell
    /// size, in pixels. Coordinates grow down, screen y grows up.
    /// </summary>
    private static readonly float boardLeft = 50f;
    private static readonly float boardTop = 1450f;
    private static readonly float cellSize = 140f;

    public static UnityBoardController singleton;

    public GameObject boardCanvas;
    public Transform cellParent;

    public TextMeshProUGUI statusTitle;
    public TextMeshProUGUI statusDescription;
    public GameObject openButton;
    public TextMeshProUGUI openButtonLabel;
    public GameObject sellButton;
    public TextMeshProUGUI sellButtonLabel;
    public GameObject infoButton;

    /// <summary>
    /// The views and the three shown arrays record what each cell last drew; SyncViews compares the
    /// board against them to decide which cells to redraw.
    /// </summary>
    private readonly BoardItemHandler[,] views = new BoardItemHandler[boardSizeX, boardSizeY];
    /// <summary>
    /// Compared by reference, so this holds the very item object that a cell's view was built from,
    /// or null for an empty cell.
    /// </summary>
    private readonly MergeItem[,] shownItems = new MergeItem[boardSizeX, boardSizeY];
    /// <summary>
    /// The item's visibility and bubble state are kept apart from the reference because an item can
    /// change them without being replaced; with the reference alone, a partially visible item
    /// turning visible would never be redrawn.
    /// </summary>
    private readonly ItemVisibility[,] shownVisibility = new ItemVisibility[boardSizeX, boardSizeY];
    private readonly bool[,] shownInBubble = new bool[boardSizeX, boardSizeY];
    /// <summary>
    /// Coordinate.Invalid when nothing is selected; BoardChanged resets it to that when the
    /// selected cell turns out empty or off the board.
    /// </summary>
    private Coordinate selected = Coordinate.Invalid;
    /// <summary>
    /// A Time.time deadline, moved one second ahead by every RefreshStatusBar, so an unchanged
    /// board redraws its status bar and chest timers at most about once a second.
    /// </summary>
    private float nextStatusRefresh;

    public static int GetCurrentBoardSizeX()
    {
        return boardSizeX;
    }

    public static int GetCurrentBoardSizeY()
    {
        return boardSizeY;
    }

    public static Vector2 GetCellScreenPosition(int x, int y)
    {
        // Gives the cell's center. Example: cell (0, 0) is at (50 + 70, 1450 − 70) = (120, 1380),
        // and cell (6, 8) is at (50 + 910, 1450 − 1190) = (960, 260), so the board spans x 50 to
        // 1030 and y 190 to 1450.
        return new Vector2(boardLeft + (x + 0.5f) * cellSize, boardTop - (y + 0.5f) * cellSize);
    }

    /// <summary>
    /// The cell under a screen point; it may lie off the board.
    /// </summary>
    public static Coordinate CalculateCoordinateFromScreenPoint(Vector2 screenPoint)
    {
        // Undoes GetCellScreenPosition: subtracting half a cell before rounding puts the rounding
        // boundaries on cell edges. Example: x = 185 gives (185 − 120) / 140 ≈ 0.46, so column 0,
        // while x = 195 gives ≈ 0.54, so column 1; x = 20 gives −1, which is off the board. A
        // point exactly on an edge rounds to the even index.
        int x = Mathf.RoundToInt((screenPoint.x - boardLeft - cellSize / 2) / cellSize);
        int y = Mathf.RoundToInt((boardTop - screenPoint.y - cellSize / 2) / cellSize);
        return new Coordinate(x, y);
    }

    public MergeBoard GetCurrentMergeBoard()
    {
        // Looked up on each call rather than cached, so this controller always acts on the board
        // that PlayerDataManager currently holds.
        return PlayerDataManager.garageMergeBoard;
    }

    private void Awake()
    {
        singleton = this;
        // Taps and selections on cells reach this controller only through these two static
        // callbacks, so they must be set before any cell can be touched.
        Actionable.actionCall = ActOnCell;
        Actionable.selectCall = Select;
    }

    private void Start()
    {
        // Builds every view before the first status bar refresh, which reads the selection against
        // the board.
        ReconstructBoard();
        RefreshStatusBar();
    }

    private void Update()
    {
        long now = Timer.GetCurrentTimeInUnixMilliseconds();
        // Lets the board run its timed steps up to the game clock, so moving the Timer offset
        // forward makes those steps happen on the next frame.
        GetCurrentMergeBoard().RunAutomaticStepsUntilReachesTime(now);

        // A board change also refreshes the status bar through BoardChanged, which pushes the
        // one-second deadline back; the timed refresh below runs only while the board is shown.
        if (SyncViews(false))
        {
            BoardChanged();
        }
        else if (BoardIsVisible() && Time.time >= nextStatusRefresh)
        {
            RefreshStatusBar();
            RefreshChestViews(now);
        }
    }

    #region Showing the board

    public bool BoardIsVisible()
    {
        return boardCanvas != null && boardCanvas.activeSelf;
    }

    public void ShowCanvas()
    {
        // The canvas is activated first, because ActOnCell, Select's status text and the chest
        // refreshes in Update all depend on BoardIsVisible.
        boardCanvas.SetActive(true);
        ReconstructBoard();
        Select(Coordinate.Invalid);
        // Map input stays off while the board is shown; HideCanvas turns it back on.
        MapCamera.singleton?.DisableInput();
        AudioPlayback.singleton?.GoToMergeBoardSnapshot();
        Director.singleton?.NotifyDirectorThatSomethingHasChanged();
    }

    /// <summary>
    /// The board's back button: the map comes back.
    /// </summary>
    public void HideCanvas()
    {
        // Clearing the selection first resets the status bar, so the board opens next time with
        // nothing selected.
        Select(Coordinate.Invalid);
        boardCanvas.SetActive(false);
        // Map input comes back only when no dialogue is blocking world input; with no
        // DialogueRunner at all, it always comes back.
        if (DialogueRunner.singleton == null || !DialogueRunner.singleton.IsWorldInputBlocked())
        {
            MapCamera.singleton?.AllowInput();
        }
        AudioPlayback.singleton?.GoBackFromMergeBoardSnapshot();
        Director.singleton?.NotifyDirectorThatSomethingHasChanged();
    }

    /// <summary>
    /// Rebuilds every cell's view from the board.
    /// </summary>
    public void ReconstructBoard()
    {
        SyncViews(true);
    }

    public BoardItemHandler GetItemView(Coordinate coordinate)
    {
        // Coordinates that the board rejects, such as one off the board, give null instead of an
        // out-of-range array index.
        return GetCurrentMergeBoard().IsValidCoordinate(coordinate.x, coordinate.y) ? views[coordinate.x, coordinate.y] : null;
    }

    /// <summary>
    /// Shows each cell whose item, visibility or bubble changed since it was last shown; true when
    /// any did.
    /// </summary>
    private bool SyncViews(bool rebuildAll)
    {
        var board = GetCurrentMergeBoard();
        bool changed = false;

        for (int y = 0; y < boardSizeY; y++)
        {
            for (int x = 0; x < boardSizeX; x++)
            {
                var item = board.GetItemAtPosition(new Coordinate(x, y));
                // Null on both sides counts as unchanged, and the short-circuit means the
                // placeholder visibility and bubble values stored for empty cells are never
                // compared.
                bool same = item == shownItems[x, y] && (item == null ||
                    (item.GetVisibility() == shownVisibility[x, y] && item.IsInsideBubble() == shownInBubble[x, y]));
                // A full rebuild redraws even unchanged cells, but only real differences set
                // changed, so rebuilding an unchanged board still returns false.
                if (same && !rebuildAll)
                {
                    continue;
                }

                changed |= !same;
                shownItems[x, y] = item;
                // Empty cells store Hidden and false only so the arrays hold a value; they are
                // never read while the cell stays empty.
                shownVisibility[x, y] = item?.GetVisibility() ?? ItemVisibility.Hidden;
                shownInBubble[x, y] = item?.IsInsideBubble() ?? false;
                ShowCell(x, y, item);
            }
        }

        if (changed || rebuildAll)
        {
            // New views start without goal marks or ordering, so both are applied again over the
            // whole grid after any redraw.
            UpdateMergeGoalItemMarks();
            SortBoardItems.SetUiOrder(views);
        }

        return changed;
    }

    private void ShowCell(int x, int y, MergeItem item)
    {
        // A redraw always replaces the cell's view, even when the item object is the same one, so
        // whatever the old view was showing ends with it.
        if (views[x, y] != null)
        {
            views[x, y].Dismantle();
            GameObjectPoolManager.singleton.ReturnToPool(ItemTags.itemRoot, views[x, y].gameObject);
            views[x, y] = null;
        }

        if (item == null)
        {
            return;
        }

        var itemRoot = GameObjectPoolManager.singleton.GetFromPool(ItemTags.itemRoot);
        itemRoot.name = "Item";
        // cellParent must have a child named Cell_x_y for each cell.
        itemRoot.transform.SetParent(cellParent.Find($"Cell_{x}_{y}"));
        // Resets the position and scale, so a reused pool object sits at its cell's center at unit
        // scale whatever transform it had before.
        itemRoot.transform.localPosition = Vector3.zero;
        itemRoot.transform.localScale = Vector3.one;
        // Tells the Draggable which cell the drag starts from, and DropItem gets that cell back as
        // its from argument.
        itemRoot.GetComponent<Draggable>().SetStartCoordinate(x, y);

        var view = itemRoot.GetComponent<BoardItemHandler>();
        view.CreateItem(item.GetItemType(), item.GetVisibility(), item.IsInsideBubble());
        views[x, y] = view;

        if (item.IsChest())
        {
            // Chest views need the clock to show their countdown; RefreshChestViews keeps them
            // current afterwards.
            view.ShowChestState(item, Timer.GetCurrentTimeInUnixMilliseconds());
        }
    }

    /// <summary>
    /// Reads shownItems rather than the board, so it only touches views that SyncViews has just
    /// made to match the board.
    /// </summary>
    private void RefreshChestViews(long now)
    {
        for (int y = 0; y < boardSizeY; y++)
        {
            for (int x = 0; x < boardSizeX; x++)
            {
                if (shownItems[x, y] != null && shownItems[x, y].IsChest())
                {
                    views[x, y]?.ShowChestState(shownItems[x, y], now);
                }
            }
        }
    }

    private void UpdateMergeGoalItemMarks()
    {
        for (int y = 0; y < boardSizeY; y++)
        {
            for (int x = 0; x < boardSizeX; x++)
            {
                var item = shownItems[x, y];
                // Only fully visible items are marked, and with no HotspotController every mark is
                // cleared.
                bool goalItem = item != null && item.GetVisibility() == ItemVisibility.Visible && HotspotController.singleton != null
                                && HotspotController.singleton.IsActiveMergeGoalItem(item.GetItemType());
                views[x, y]?.SetMergeGoalItem(goalItem);
            }
        }
    }

    private void BoardChanged()
    {
        // IsValidCoordinate is checked first, so Coordinate.Invalid never indexes shownItems.
        // Example: collecting the selected item empties its cell, so the selection is dropped
        // here.
        if (!GetCurrentMergeBoard().IsValidCoordinate(selected.x, selected.y) || shownItems[selected.x, selected.y] == null)
        {
            selected = Coordinate.Invalid;
        }
        RefreshStatusBar();

        if (HotspotController.singleton != null)
        {
            HotspotController.singleton.RecheckIfVisibleHotspotsCanBeCompleted();
            // Unlocking depends on the player level as well as the items, so it gets the current
            // level.
            HotspotController.singleton.RecheckIfVisibleHotspotsCanBeUnlocked(PlayerDataManager.progressState.GetCurrentPlayerLevel());
        }
        Director.singleton?.NotifyDirectorThatSomethingHasChanged();
    }

    #endregion

    #region Taps and drags

    /// <summary>
    /// The checks run in order, so an item inside a bubble counts as Bubble even when it is also a
    /// chest or can be activated.
    /// </summary>
    private static ProcessClickActionType GetClickActionType(MergeItem item)
    {
        if (item == null || item.GetVisibility() != ItemVisibility.Visible)
        {
            return ProcessClickActionType.Nothing;
        }
        if (item.IsInsideBubble())
        {
            return ProcessClickActionType.Bubble;
        }
        if (item.DoesSupportActivation())
        {
            return ProcessClickActionType.Activation;
        }
        if (item.IsChest())
        {
            return ProcessClickActionType.Chest;
        }
        if (item.IsCollectable())
        {
            return ProcessClickActionType.Collectable;
        }
        return ProcessClickActionType.Nothing;
    }

    /// <summary>
    /// A tap acts on the cell's item by its kind and selects it; a tap on an empty cell selects
    /// nothing, and hidden and partially visible items do nothing.
    /// </summary>
    private void ActOnCell(Coordinate coordinate)
    {
        var board = GetCurrentMergeBoard();
        var item = board.GetItemAtPosition(coordinate);
        // On a shown board a tap on an empty cell clears the selection; a tap that returns below
        // on a hidden or not fully visible item leaves the selection as it was.
        if (item == null && BoardIsVisible())
        {
            Select(Coordinate.Invalid);
        }
        if (!BoardIsVisible() || item == null || item.GetVisibility() != ItemVisibility.Visible)
        {
            return;
        }

        long now = Timer.GetCurrentTimeInUnixMilliseconds();
        // Only an activation fills this list, with the cells where items were spawned; for the
        // other kinds it stays empty.
        var placed = new List<Coordinate>();

        // Bubble and Nothing have no case here, so such a tap only selects the item; a bubble is
        // broken through the status bar's Open button.
        switch (GetClickActionType(item))
        {
            case ProcessClickActionType.Activation:
                placed = board.ProcessActivationForCoordinate(coordinate.x, coordinate.y, now);
                break;
            case ProcessClickActionType.Chest:
                board.ProcessChestClickForCoordinate(coordinate.x, coordinate.y, now);
                // A chest click may change only its timer state, which SyncViews does not compare,
                // so its view is redrawn directly.
                GetItemView(coordinate)?.ShowChestState(item, now);
                break;
            case ProcessClickActionType.Collectable:
                // Each currency and amount pair that the collect step returns goes into the
                // wallet.
                foreach (var (currency, amount) in board.ProcessCollectForCoordinate(coordinate.x, coordinate.y, now))
                {
                    PlayerDataManager.wallet.AddCurrency((currency, amount));
                }
                break;
        }

        // The tapped cell is selected even when the action emptied it; BoardChanged then clears
        // the selection again.
        selected = coordinate;
        if (SyncViews(false))
        {
            BoardChanged();
        }
        else
        {
            RefreshStatusBar();
        }

        // Runs after SyncViews because the views of the spawned items exist only once it has drawn
        // them.
        foreach (var spawned in placed)
        {
            GetItemView(spawned)?.PlayManuallySpawnedAnimation();
        }
    }

    /// <summary>
    /// A long press selects the cell's item and shows it in the status bar.
    /// </summary>
    private void Select(Coordinate coordinate)
    {
        // The earlier view is kept so that the select animation plays only when the selection
        // moves to a different view, not when the same cell is selected again.
        var previous = GetItemView(selected);
        selected = GetCurrentMergeBoard().GetItemAtPosition(coordinate) != null ? coordinate : Coordinate.Invalid;
        var view = GetItemView(selected);
        if (view != null && view != previous)
        {
            view.PlaySelectAnimation();
        }
        RefreshStatusBar();
    }

    public bool CanDragFrom(Coordinate coordinate)
    {
        var item = GetCurrentMergeBoard().GetItemAtPosition(coordinate);
        return BoardIsVisible() && item != null && item.GetVisibility() == ItemVisibility.Visible && item.CanBeMoved();
    }

    /// <summary>
    /// Applies the move, swap or merge that the board allows from one cell to another; any other
    /// drop puts the item back.
    /// </summary>
    public void DropItem(Coordinate from, Coordinate to)
    {
        var board = GetCurrentMergeBoard();
        long now = Timer.GetCurrentTimeInUnixMilliseconds();
        // The result is worked out before anything changes, so the switch and the selection step
        // below agree on what happened.
        var result = board.GetMoveResult(from, to, now);

        switch (result)
        {
            case MergeResult.Move:
                board.ProcessMove(from, to, now);
                break;
            case MergeResult.Swap:
                board.ProcessSwap(from, to, now);
                break;
            case MergeResult.MergeHappens:
                // The merge result type is read from the source cell before ProcessMerge changes
                // the cells, and its level is handed to the audio handler for the merge sound.
                var resultType = board.GetItemAtPosition(from).GetMergeResultItem();
                AudioSpineEventHandler.SetLastItemMergeLevel(ItemDefinitions.Get(resultType).levelNumber);
                board.ProcessMerge(from, to, now);
                break;
        }

        if (result == MergeResult.Move || result == MergeResult.Swap || result == MergeResult.MergeHappens)
        {
            // The selection follows the item to the cell where it was dropped.
            selected = to;
        }

        // When nothing changed, for example on an invalid drop, the dragged view is snapped back
        // to its cell's center, since the drag has moved it.
        if (!SyncViews(false))
        {
            var view = GetItemView(from);
            if (view != null)
            {
                view.transform.localPosition = Vector3.zero;
            }
            return;
        }

        if (result == MergeResult.MergeHappens)
        {
            // The merged item's view is new from SyncViews, so the appear animation plays on it.
            GetItemView(to)?.PlayMergeAppearAnimation();
        }
        BoardChanged();
    }

    #endregion

    #region Status bar

    private MergeItem SelectedItem()
    {
        return GetCurrentMergeBoard().GetItemAtPosition(selected);
    }

    private void RefreshStatusBar()
    {
        // Every refresh, timed or not, pushes the next timed refresh one second ahead.
        nextStatusRefresh = Time.time + 1f;
        long now = Timer.GetCurrentTimeInUnixMilliseconds();
        var item = SelectedItem();
        // Sell and info start hidden and are turned on only when their conditions hold below, so a
        // previous item's buttons never stay shown.
        sellButton.SetActive(false);
        infoButton.SetActive(false);

        if (item == null || item.GetVisibility() != ItemVisibility.Visible)
        {
            statusTitle.text = LocMan.Get("StatusBar_DefaultTitle");
            statusDescription.text = LocMan.Get("StatusBar_DefaultDescription");
            openButton.SetActive(false);
            return;
        }

        var itemType = item.GetItemType();
        int level = ItemDefinitions.Get(itemType).levelNumber;
        statusTitle.text = item.IsInsideBubble() ? LocMan.GetItemWithLevelTextInBubble(itemType, level) : LocMan.GetItemWithLevelText(itemType, level);

        if (item.IsInsideBubble())
        {
            statusDescription.text = LocMan.Get("StatusBar_BreakBubbleDescription");
        }
        else if (item.IsChest())
        {
            // The item's own opening is checked before the board's, so the chest that is opening
            // does not show the text meant for other chests while one is already opening.
            if (item.IsOpening(now))
            {
                statusDescription.text = LocMan.Get("StatusBar_OpeningChestDescription");
            }
            else if (!item.CanBeOpened())
            {
                statusDescription.text = LocMan.Get("StatusBar_ChestCanBeOpenedDescription");
            }
            else if (GetCurrentMergeBoard().IsOpeningChest(now))
            {
                statusDescription.text = LocMan.Get("StatusBar_AlreadyOpeningChestDescription");
            }
            else
            {
                statusDescription.text = LocMan.GetDescription(itemType, level);
            }
        }
        else if (item.IsCollectable())
        {
            // Item2 of the collection reward is its amount, shown in the description.
            statusDescription.text = LocMan.GetDescriptionForCollectable(itemType, level, item.GetCollectionReward().Item2);
        }
        else if (item.DoesSupportActivation())
        {
            statusDescription.text = LocMan.GetDescriptionForActivable(itemType, level, item.CanActivate());
        }
        else
        {
            statusDescription.text = LocMan.GetDescription(itemType, level);
        }

        // Selling needs both the progress flag and the item's own permission; SellSelectedItem
        // checks the same two things again.
        if (PlayerDataManager.progressState.GetCanSellItems() && item.CanBeSold())
        {
            sellButton.SetActive(true);
            sellButtonLabel.text = $"{LocMan.Get("StatusBar_Sell")} {item.SellValue()} {Currencies.Coins}";
        }

        infoButton.SetActive(MergeChainDefinitions.Get(itemType) != null);
        RefreshOpenButton(now);
    }

    /// <summary>
    /// Open shows the price still to pay for an opening chest or a bubble.
    /// </summary>
    private void RefreshOpenButton(long now)
    {
        var item = SelectedItem();
        // Open appears for a bubble, or for a chest that is opening now. GetFastOpenCost takes the
        // time, so the label is worked out again on each status refresh.
        bool canOpen = item != null && item.GetVisibility() == ItemVisibility.Visible && (item.IsInsideBubble() || (item.IsChest() && item.IsOpening(now)));
        openButton.SetActive(canOpen);
        if (canOpen)
        {
            var (currency, amount) = item.IsInsideBubble() ? item.GetBubbleOpenCost() : item.GetFastOpenCost(now);
            openButtonLabel.text = $"{LocMan.Get("StatusBar_Open")} {amount} {currency}";
        }
    }

    /// <summary>
    /// Pays the fast-open cost of the selected chest or bubble; when the wallet is short, the
    /// not-enough popup shows what is missing.
    /// </summary>
    public void OpenSelectedItem()
    {
        var item = SelectedItem();
        long now = Timer.GetCurrentTimeInUnixMilliseconds();
        // Checked again when pressed, since the chest may have finished opening after the button
        // was shown.
        if (item == null || !(item.IsInsideBubble() || (item.IsChest() && item.IsOpening(now))))
        {
            return;
        }

        var (currency, amount) = item.IsInsideBubble() ? item.GetBubbleOpenCost() : item.GetFastOpenCost(now);
        if (PlayerDataManager.wallet.TryToUse((currency, amount)) == CurrencyUsageResult.UsageOk)
        {
            if (item.IsInsideBubble())
            {
                item.RemoveItemFromBubble();
            }
            else
            {
                item.ForceCompleteChestCountdown();
            }

            // Breaking a bubble changes the compared bubble state, but finishing a chest's
            // countdown may change nothing that SyncViews compares; in that case the chest view
            // and status bar are redrawn directly.
            if (!SyncViews(false))
            {
                GetItemView(selected)?.ShowChestState(item, now);
                RefreshStatusBar();
            }
            else
            {
                BoardChanged();
            }
            return;
        }

        // Asks the wallet how much is missing and casts it to int for the popup.
        var (_, missing) = PlayerDataManager.wallet.CanAfford((currency, amount));
        MenuController.singleton.ShowNotEnoughSomethingPopupMenu((currency, (int)missing));
    }

    public void SellSelectedItem()
    {
        var item = SelectedItem();
        if (item == null || !PlayerDataManager.progressState.GetCanSellItems() || !item.CanBeSold())
        {
            return;
        }

        GetItemView(selected)?.PlaySellAnimation();
        // Coins are added before the item is removed; the emptied cell is then seen by SyncViews,
        // and BoardChanged clears the selection.
        PlayerDataManager.wallet.AddCurrency((Currencies.Coins, item.SellValue()));
        GetCurrentMergeBoard().RemoveItem(selected, Timer.GetCurrentTimeInUnixMilliseconds());
        if (SyncViews(false))
        {
            BoardChanged();
        }
    }

    public void ShowSelectedItemInfo()
    {
        var item = SelectedItem();
        var chain = item != null ? MergeChainDefinitions.Get(item.GetItemType()) : null;
        if (chain != null)
        {
            MenuController.singleton.ShowItemInfoPopupMenu(chain, item.GetItemType());
        }
    }

    #endregion

    #region Merge goals

    /// <summary>
    /// True when the board holds, visible and outside bubbles, every item the hotspot needs in
    /// the amount it needs.
    /// </summary>
    public bool HotspotCanBeCompleted(HotspotId hotspotId)
    {
        // An unknown hotspot, or one that needs no items, can never be completed here.
        if (!HotspotDefinitions.definitions.TryGetValue(hotspotId, out var definition) || definition.neededItems == null)
        {
            return false;
        }

        var board = GetCurrentMergeBoard();
        // items and amounts are parallel arrays. Example: items [A, B] with amounts [2, 1] needs
        // at least two A and one B counted.
        for (int i = 0; i < definition.neededItems.items.Length; i++)
        {
            if (board.CountVisibleItemsOfType(definition.neededItems.items[i]) < definition.neededItems.amounts[i])
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Removes the items the hotspot needs from the board, when all are there.
    /// </summary>
    public bool TryToUseHotspotItems(HotspotId hotspotId)
    {
        if (!HotspotCanBeCompleted(hotspotId))
        {
            return false;
        }

        var board = GetCurrentMergeBoard();
        var needed = HotspotDefinitions.definitions[hotspotId].neededItems;
        long now = Timer.GetCurrentTimeInUnixMilliseconds();

        for (int i = 0; i < needed.items.Length; i++)
        {
            int toRemove = needed.amounts[i];
            // Removes up to the needed amount of each type, taking the visible ones outside
            // bubbles in the order the board lists them; once toRemove reaches 0, the rest of that
            // type stays.
            foreach (var coordinate in board.FindAllItemsOfCertainType(needed.items[i]))
            {
                var item = board.GetItemAtPosition(coordinate);
                if (toRemove > 0 && item.GetVisibility() == ItemVisibility.Visible && !item.IsInsideBubble())
                {
                    // Views are not synced here; Update's next SyncViews sees the emptied cells
                    // and calls BoardChanged.
                    board.RemoveItem(coordinate, now);
                    toRemove--;
                }
            }
        }

        // The first needed item type is handed to the audio handler.
        AudioSpineEventHandler.SetLastMergeGoalCompletionTool(needed.items[0]);
        return true;
    }

    #endregion
}
