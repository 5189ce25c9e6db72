using UnityEngine;
using Xunit;

public class DeveloperToolTests
{
    [Fact]
    public void AnInstantSimulationPlaysTheBoardForward()
    {
        var game = TestGame.Start();
        var autoPlayer = Object.FindObjectOfType<AutoPlayer>();
        autoPlayer.actionsToSimulate = 8;
        autoPlayer.writeToFile = false;
        var before = PlayerDataManager.SaveGarageMergeBoard();
        long experience = PlayerDataManager.wallet.GetAmountOfExperience();

        using (var log = new LogCapture())
        {
            game.Execute("tap StartSimulationButton");
            Assert.True(log.Has("SIM TICK"));
            Assert.True(log.Has("Merge result: MergeHappens"));
        }

        Assert.NotEqual(before, PlayerDataManager.SaveGarageMergeBoard());
        Assert.True(PlayerDataManager.wallet.GetAmountOfExperience() > experience);
    }

    [Fact]
    public void DebugManagerPutsANewItemIntoTheFirstEmptyCell()
    {
        TestGame.Start(board: TestGame.Board((ItemType.Vase_01, ItemVisibility.Visible), (ItemType.None, ItemVisibility.Visible), (ItemType.Vase_02, ItemVisibility.Hidden)));

        Object.FindObjectOfType<DebugManager>().AddNewItemToBoard(ItemType.ChestBasic_01);

        var placed = PlayerDataManager.garageMergeBoard.GetItemAtPosition(new Coordinate(1, 0));
        Assert.Equal(ItemType.ChestBasic_01, placed.GetItemType());
        Assert.Equal(ItemVisibility.Visible, placed.GetVisibility());
    }
}
