/*
 * Checks MergeBoard rules directly: merge results, which items may move, generator stock and
 * refills, pausing, chests, collectables, bubbles and the JSON round trip. Board resets the player
 * and builds a 7 by 9 board from a list, storing the creation time in the static now. Tests pass
 * now plus an offset as the clock, in Unix milliseconds, and move time forward by hand instead of
 * waiting.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class MergeBoardTests
{
    /// <summary>
    /// This is the creation time of the last board built by Board, so Board must run before a test
    /// uses now.
    /// </summary>
    private static long now;

    /// <summary>
    /// A board made as PlayerDataManager makes one: row by row from a list, the rest empty.
    /// </summary>
    private static MergeBoard Board(params (ItemType, ItemVisibility)[] items)
    {
        PlayerDataManager.CreateNewPlayer();
        now = Timer.GetCurrentTimeInUnixMilliseconds();
        // The board is 7 columns by 9 rows, 63 cells. List entries fill from (0, 0) along x, so
        // the fifth entry lands at (4, 0).
        return new MergeBoard(7, 9, now, items.ToList());
    }

    private static Coordinate C(int x, int y) => new Coordinate(x, y);

    private static int Count(MergeBoard board, ItemType type) => board.FindAllItemsOfCertainType(type).Count;

    [Fact]
    public void MergesSpawnExperienceAndMarkTheResultDiscovered()
    {
        PlayerDataManager.CreateNewPlayer();
        var board = PlayerDataManager.garageMergeBoard;
        long t = Timer.GetCurrentTimeInUnixMilliseconds();

        // These coordinates come from the default garage board of a new player. Two merges into
        // (3, 4) and one into (4, 5) yield a GardenToolBarrel_04, and three Experience_01 items
        // appear for the three merges.
        board.ProcessMerge(C(4, 4), C(3, 4), t);
        board.ProcessMerge(C(2, 4), C(3, 4), t);
        Assert.Equal(MergeResult.MergeHappens, board.GetMoveResult(C(3, 4), C(4, 5), t));
        board.ProcessMerge(C(3, 4), C(4, 5), t);

        var result = board.GetItemAtPosition(C(4, 5));
        Assert.Equal(ItemType.GardenToolBarrel_04, result.GetItemType());
        Assert.Equal(ItemVisibility.Visible, result.GetVisibility());
        Assert.True(PlayerDataManager.progressState.HasItemBeenDiscovered(ItemType.GardenToolBarrel_04));
        Assert.Equal(3, Count(board, ItemType.Experience_01));
    }

    [Fact]
    public void OnlyVisibleMovableItemsMoveSwapOrMerge()
    {
        var board = Board(
            (ItemType.Vase_01, ItemVisibility.Visible), (ItemType.Drawer_01, ItemVisibility.Visible),
            (ItemType.Vase_01, ItemVisibility.Hidden), (ItemType.Drawer_01, ItemVisibility.PartiallyVisible),
            (ItemType.Vase_01, ItemVisibility.PartiallyVisible));

        // Row 0 holds a visible Vase_01, a visible Drawer_01, a hidden Vase_01, a partial
        // Drawer_01 and a partial Vase_01. An empty target gives a move and a visible item of
        // another type gives a swap. A hidden or partial target does nothing, except a partial
        // item of the same type, which merges. A hidden source does nothing, and x = 7 lies off
        // the board.
        Assert.Equal(MergeResult.Move, board.GetMoveResult(C(0, 0), C(0, 1), now));
        Assert.Equal(MergeResult.Swap, board.GetMoveResult(C(0, 0), C(1, 0), now));
        Assert.Equal(MergeResult.Nothing, board.GetMoveResult(C(0, 0), C(2, 0), now));
        Assert.Equal(MergeResult.MergeHappens, board.GetMoveResult(C(0, 0), C(4, 0), now));
        Assert.Equal(MergeResult.Nothing, board.GetMoveResult(C(0, 0), C(3, 0), now));
        Assert.Equal(MergeResult.Nothing, board.GetMoveResult(C(2, 0), C(0, 1), now));
        Assert.Equal(MergeResult.InvalidPosition, board.GetMoveResult(C(0, 0), C(7, 0), now));

        board.ProcessSwap(C(0, 0), C(1, 0), now);
        Assert.Equal(ItemType.Drawer_01, board.GetItemAtPosition(C(0, 0)).GetItemType());
        board.ProcessMove(C(0, 0), C(0, 1), now);
        Assert.Null(board.GetItemAtPosition(C(0, 0)));
        Assert.Equal(ItemType.Drawer_01, board.GetItemAtPosition(C(0, 1)).GetItemType());
    }

    [Fact]
    public void AGeneratorPlacesItsStockNearbyAndRefillsOnItsCycle()
    {
        var board = Board((ItemType.GardenToolBarrel_04, ItemVisibility.Visible));
        var barrel = board.GetItemAtPosition(C(0, 0));

        // The barrel starts with nothing to hand out and holds 2 by 500 ms. Two activations empty
        // it, and a third returns nothing.
        Assert.Empty(board.ProcessActivationForCoordinate(0, 0, now));
        board.RunAutomaticStepsUntilReachesTime(now + 500);
        Assert.Equal(2, barrel.GetCurrentAmountInActivationStorage());

        board.ProcessActivationForCoordinate(0, 0, now + 600);
        board.ProcessActivationForCoordinate(0, 0, now + 700);
        Assert.Empty(board.ProcessActivationForCoordinate(0, 0, now + 800));

        // The refill is timed 15000 ms from the 500 ms mark. One millisecond earlier it still
        // holds 0, at the mark it holds 2 again, and the next action is due one cycle later, at
        // now + 30000.
        board.RunAutomaticStepsUntilReachesTime(now + 500 + 14999);
        Assert.Equal(0, barrel.GetCurrentAmountInActivationStorage());
        board.RunAutomaticStepsUntilReachesTime(now + 500 + 15000);
        Assert.Equal(2, barrel.GetCurrentAmountInActivationStorage());
        Assert.Equal(now + 500 + 30000, board.GetTimeOfNextBoardItemAction(long.MaxValue));
    }

    [Fact]
    public void AFillRestartedDuringAPauseIsNotPushedBackByTheWholePause()
    {
        var board = Board((ItemType.GardenToolBarrel_04, ItemVisibility.Visible));
        var barrel = board.GetItemAtPosition(C(0, 0));
        board.RunAutomaticStepsUntilReachesTime(now + 500);
        board.ProcessActivationForCoordinate(0, 0, now + 600);
        board.ProcessActivationForCoordinate(0, 0, now + 600);

        // Spawning is paused at now + 1000, 16000 ms are skipped, and it resumes at now + 60000.
        // The barrel must be back at 2, with the next fill step 15000 ms after the resume rather
        // than delayed by the whole pause.
        board.PauseSpawning(now + 1000);
        board.SkipSpawningTime(now + 60000, 16000);
        board.ResumeSpawning(now + 60000);

        Assert.Equal(2, barrel.GetCurrentAmountInActivationStorage());
        Assert.Equal(now + 60000 + 15000, barrel.GetNextEstimatedActivationStorageFillStep());
    }

    [Fact]
    public void AChestOpensAfterItsDurationOrAtOnceWhenForcedAndDropsItsLoot()
    {
        var board = Board((ItemType.ChestBasic_01, ItemVisibility.Visible), (ItemType.ChestBasic_01, ItemVisibility.Visible));
        var chest = board.GetItemAtPosition(C(0, 0));
        var other = board.GetItemAtPosition(C(1, 0));

        board.ProcessChestClickForCoordinate(0, 0, now);
        Assert.True(chest.IsOpening(now));
        // Clicking the second chest while the first is opening must leave it openable rather than
        // start it.
        board.ProcessChestClickForCoordinate(1, 0, now);
        Assert.True(other.CanBeOpened());

        // One millisecond before the 600000 ms duration, a click drops nothing: 61 empty cells,
        // the 63 less the two chests.
        board.ProcessChestClickForCoordinate(0, 0, now + 599999);
        Assert.Equal(63 - 2, CountEmpty(board));

        long opened = now + 600000;
        // Six clicks once the chest is open drop six items and remove the chest. That leaves 63
        // cells less the other chest and the six drops.
        for (int i = 0; i < 6; i++)
        {
            board.ProcessChestClickForCoordinate(0, 0, opened);
        }
        Assert.Null(board.GetItemAtPosition(C(0, 0)));
        Assert.Equal(63 - 1 - 6, CountEmpty(board));

        // The second chest is started, forced to finish and clicked one millisecond later. The net
        // result must be one fewer empty cell than before.
        board.ProcessChestClickForCoordinate(1, 0, opened);
        other.ForceCompleteChestCountdown();
        board.ProcessChestClickForCoordinate(1, 0, opened + 1);
        Assert.Equal(63 - 1 - 7, CountEmpty(board));
    }

    /// <summary>
    /// Scans all 63 cells with the same 7 by 9 size that Board uses, so the two sizes must change
    /// together.
    /// </summary>
    private static int CountEmpty(MergeBoard board)
    {
        int empty = 0;
        for (int y = 0; y < 9; y++)
            for (int x = 0; x < 7; x++)
                if (board.IsCoordinateValidAndEmpty(x, y)) empty++;
        return empty;
    }

    [Fact]
    public void ACollectableYieldsItsCurrencyOnlyWhenVisible()
    {
        var board = Board((ItemType.Experience_02, ItemVisibility.Visible), (ItemType.Experience_01, ItemVisibility.PartiallyVisible));

        // The visible Experience_02 yields 3 experience and empties its cell. The partially
        // visible one yields nothing and stays on the board.
        Assert.Equal(new List<(Currencies, int)> { (Currencies.Experience, 3) }, board.ProcessCollectForCoordinate(0, 0, now));
        Assert.Null(board.GetItemAtPosition(C(0, 0)));
        Assert.Empty(board.ProcessCollectForCoordinate(1, 0, now));
        Assert.NotNull(board.GetItemAtPosition(C(1, 0)));
    }

    [Fact]
    public void ABubbledItemTurnsIntoItsReplacementWhenItsTimeComes()
    {
        var board = Board();
        // The true argument puts the vase in a bubble. At 9999 ms it is still bubbled and the next
        // action is due at 10000, when it must become an unbubbled Drawer_01.
        board.SetItemAtPosition(C(2, 2), ItemFactory.CreateItem(ItemType.Vase_03, now, ItemVisibility.Visible, true));

        board.RunAutomaticStepsUntilReachesTime(now + 9999);
        Assert.True(board.GetItemAtPosition(C(2, 2)).IsInsideBubble());
        Assert.Equal(now + 10000, board.GetTimeOfNextBoardItemAction(long.MaxValue));

        board.RunAutomaticStepsUntilReachesTime(now + 10000);
        var replacement = board.GetItemAtPosition(C(2, 2));
        Assert.Equal(ItemType.Drawer_01, replacement.GetItemType());
        Assert.False(replacement.IsInsideBubble());
    }

    [Fact]
    public void TheBoardSavesToJsonAndLoadsBackEqual()
    {
        PlayerDataManager.CreateNewPlayer();
        var board = PlayerDataManager.garageMergeBoard;
        long t = Timer.GetCurrentTimeInUnixMilliseconds();
        board.ProcessMerge(C(4, 4), C(3, 4), t);
        board.SetItemAtPosition(C(0, 0), ItemFactory.CreateItem(ItemType.ChestBasic_01, t, ItemVisibility.Visible, false));
        board.ProcessChestClickForCoordinate(0, 0, t);

        string saved = PlayerDataManager.SaveGarageMergeBoard();
        // Loading replaces the board object. Saving again must give the same string, the chest
        // must still be opening, and the merged barrel must survive.
        PlayerDataManager.LoadGarageMergeBoardFromJSON(saved);

        Assert.NotSame(board, PlayerDataManager.garageMergeBoard);
        Assert.Equal(saved, PlayerDataManager.SaveGarageMergeBoard());
        Assert.True(PlayerDataManager.garageMergeBoard.IsOpeningChest(t + 1));
        Assert.Equal(ItemType.GardenToolBarrel_02, PlayerDataManager.garageMergeBoard.GetItemAtPosition(C(3, 4)).GetItemType());
    }
}
