using Xunit;

public class BoardScreenTests
{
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

        game.Execute("drag Cell_1_0 Cell_2_0");

        Assert.Equal(ItemType.GardenToolBarrel_02, board.GetItemAtPosition(new Coordinate(2, 0)).GetItemType());
        Assert.Contains("Cell_2_0/Item/GardenToolBarrelItem: spine skin 2", TestGame.Screen("Cell_2_0"));
        Assert.Equal(ItemVisibility.PartiallyVisible, board.GetItemAtPosition(new Coordinate(3, 0)).GetVisibility());

        game.Execute("drag Cell_3_0 Cell_4_0");
        Assert.Equal(ItemType.Vase_01, board.GetItemAtPosition(new Coordinate(3, 0)).GetItemType());
    }

    [Fact]
    public void TappingAStockedGeneratorPlacesItsItemsNextToIt()
    {
        var game = OpenBoard();
        var board = UnityBoardController.singleton.GetCurrentMergeBoard();
        Timer.AddMillisecondsToOffset(1000);
        game.Execute("wait 0.2");

        game.Execute("tap Cell_0_0");

        var cell = board.GetItemAtPosition(new Coordinate(0, 1)) != null ? new Coordinate(0, 1) : new Coordinate(1, 1);
        var spawned = board.GetItemAtPosition(cell);
        Assert.NotNull(spawned);
        Assert.Equal(ItemVisibility.Visible, spawned.GetVisibility());
        Assert.Contains($"Cell_{cell.x}_{cell.y}/Item/", TestGame.Screen($"Cell_{cell.x}_{cell.y}"));
        Assert.Contains("text \"Tool Barrel Level 4\"", TestGame.Screen("StatusBar"));
    }
}
