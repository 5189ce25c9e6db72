/*
 * Tests the merge board through the screen. Each test starts TestGame with a board, drives it with
 * text commands such as tap, drag and wait that name screen objects, then checks the board model
 * through UnityBoardController or PlayerDataManager and the shown text through TestGame.Screen.
 */
using System.Linq;
using Xunit;

public class BoardScreenTests
{
    /// <summary>
    /// The tests expect these four items in cells (0,0) to (3,0) in this order, with the vase
    /// hidden.
    /// </summary>
    private static Commands OpenBoard()
    {
        var game = TestGame.Start(board: TestGame.Board(
            (ItemType.GardenToolBarrel_04, ItemVisibility.Visible), (ItemType.GardenToolBarrel_01, ItemVisibility.Visible),
            (ItemType.GardenToolBarrel_01, ItemVisibility.Visible), (ItemType.Vase_01, ItemVisibility.Hidden)));
        game.Execute("tap GarageMergeGrid");
        Assert.True(UnityBoardController.singleton.BoardIsVisible());
        return game;
    }

    [Fact]
    public void DraggingAnItemOntoItsTwinMergesItOnTheBoardAndOnScreen()
    {
        var game = OpenBoard();
        var board = UnityBoardController.singleton.GetCurrentMergeBoard();

        // Two level 1 barrels merge into one level 2 barrel on the target cell, and the hidden
        // vase next to it becomes partially visible.
        game.Execute("drag Cell_1_0 Cell_2_0");

        Assert.Equal(ItemType.GardenToolBarrel_02, board.GetItemAtPosition(new Coordinate(2, 0)).GetItemType());
        Assert.Contains("Cell_2_0/Item/GardenToolBarrelItem: spine skin 2", TestGame.Screen("Cell_2_0"));
        Assert.Equal(ItemVisibility.PartiallyVisible, board.GetItemAtPosition(new Coordinate(3, 0)).GetVisibility());

        // A partially visible vase must not move, so dragging it leaves it at (3,0).
        game.Execute("drag Cell_3_0 Cell_4_0");
        Assert.Equal(ItemType.Vase_01, board.GetItemAtPosition(new Coordinate(3, 0)).GetItemType());
    }

    [Fact]
    public void TappingAStockedGeneratorPlacesItsItemsNextToIt()
    {
        var game = OpenBoard();
        var board = UnityBoardController.singleton.GetCurrentMergeBoard();
        // Moves the game clock one second ahead and runs 0.2 s of frames before the generator is
        // tapped.
        Timer.AddMillisecondsToOffset(1000);
        game.Execute("wait 0.2");

        game.Execute("tap Cell_0_0");

        // The spawned item may land in either cell next to the generator; whichever holds an item
        // is checked.
        var cell = board.GetItemAtPosition(new Coordinate(0, 1)) != null ? new Coordinate(0, 1) : new Coordinate(1, 1);
        var spawned = board.GetItemAtPosition(cell);
        Assert.NotNull(spawned);
        Assert.Equal(ItemVisibility.Visible, spawned.GetVisibility());
        Assert.Contains($"Cell_{cell.x}_{cell.y}/Item/", TestGame.Screen($"Cell_{cell.x}_{cell.y}"));
        // The status bar must name the tapped generator.
        Assert.Contains("text \"Tool Barrel Level 4\"", TestGame.Screen("StatusBar"));
    }
}

public class LevelUpAndChestTests
{
    [Fact]
    public void ALevelUpGivesAChestThatOpensForDiamondsAndDropsItsLoot()
    {
        var game = TestGame.Start(board: TestGame.Board((ItemType.Vase_01, ItemVisibility.Visible)));
        // The test expects 6 experience points to be enough to reach level 2.
        PlayerDataManager.wallet.AddExperience(6);
        game.Execute("tap LevelButton");
        game.Execute("wait 1");
        Assert.Equal(2, PlayerDataManager.progressState.GetCurrentPlayerLevel());
        Assert.Contains("PlayerLevelTitle: text \"Level Up!\"", TestGame.Screen("PlayerLevelPopup"));
        game.Execute("tap ClaimButton");
        game.Execute("tap PlayerLevelCloseButton");
        game.Execute("wait 1");

        var board = PlayerDataManager.garageMergeBoard;
        // The claimed chest is expected in the first free cell, (1,0), next to the vase at (0,0).
        var chest = board.GetItemAtPosition(new Coordinate(1, 0));
        Assert.Equal(ItemType.ChestBasic_01, chest.GetItemType());
        game.Execute("tap GarageMergeGrid");
        game.Execute("tap Cell_1_0");
        Assert.Contains("StatusDescription: text \"Opening the chest.", TestGame.Screen("StatusBar"));
        Assert.Contains("OpenButtonLabel: text \"Open 10 Diamonds\"", TestGame.Screen("StatusBar"));

        game.Execute("tap OpenButton");
        // Opening must take exactly the 10 diamonds shown on the button.
        Assert.Equal(StartupValues.diamondsAtStart - 10, PlayerDataManager.wallet.GetAmountOfDiamonds());
        // Two more taps on the open chest drop its loot.
        game.Execute("tap Cell_1_0");
        game.Execute("tap Cell_1_0");
        // Counts filled cells of a 7 by 9 grid: i % 7 is the column and i / 7 the row, so i = 8
        // gives (1,1).
        int items = Enumerable.Range(0, 63).Count(i => board.GetItemAtPosition(new Coordinate(i % 7, i / 7)) != null);
        // The vase and the chest plus two dropped items.
        Assert.Equal(2 + 2, items);
        Assert.Same(chest, board.GetItemAtPosition(new Coordinate(1, 0)));
    }

    [Fact]
    public void OpeningWithTooFewDiamondsShowsWhatIsMissing()
    {
        var game = TestGame.Start(board: TestGame.Board((ItemType.ChestBasic_01, ItemVisibility.Visible)));
        // Leaves exactly 4 diamonds, so the 10 diamond chest is 6 short.
        PlayerDataManager.wallet.TryToUseDiamonds(StartupValues.diamondsAtStart - 4);
        game.Execute("tap GarageMergeGrid");
        game.Execute("tap Cell_0_0");
        game.Execute("tap OpenButton");
        game.Execute("wait 1");

        Assert.Equal(MenuTags.notEnoughSomethingPopupMenuTag, MenuController.singleton.GetNameOfCurrentOpenMenu());
        Assert.Contains("You are missing 6 Diamonds", TestGame.Screen("NotEnoughPopup"));
        Assert.Equal(4, PlayerDataManager.wallet.GetAmountOfDiamonds());
        // The failed payment must leave the wallet at 4 and the chest still in its opening state.
        Assert.True(PlayerDataManager.garageMergeBoard.IsOpeningChest(Timer.GetCurrentTimeInUnixMilliseconds()));
    }
}
