/*
 * Drives developer tools in a running game and checks their effects on shared state: the auto
 * player's simulation, a pair of tester scenes, and the debug item placer. Each test starts or
 * loads a scene through TestGame. It then reads results from PlayerDataManager's static board,
 * wallet and files, or from LogCapture lines, so the assertions depend on what the game logs and
 * saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeveloperToolTests
{
    [Fact]
    public void ASimulationPlaysTheBoardForwardUntilItIsStopped()
    {
        var game = TestGame.Start();
        var autoPlayer = Object.FindObjectOfType<AutoPlayer>();
        autoPlayer.actionsToSimulate = 8;
        autoPlayer.writeToFile = false;
        // The board is snapshot as its save string, so the inequality at the end shows that the
        // simulation changed something on the board without comparing cells one by one.
        var before = PlayerDataManager.SaveGarageMergeBoard();
        long experience = PlayerDataManager.wallet.GetAmountOfExperience();

        using (var log = new LogCapture())
        {
            game.Execute("tap StartSimulationButton");
            Assert.True(log.Has("SIM TICK"));
            Assert.True(log.Has("Merge result: MergeHappens"));
            game.Execute("tap StopSimulationButton");
            // Ticks are counted right after the stop command, then counted again after a
            // one-second wait. Equal counts show that no tick ran after the stop.
            int ticks = log.lines.Count(l => l.text.Contains("SIM TICK"));
            game.Execute("wait 1");
            Assert.Equal(ticks, log.lines.Count(l => l.text.Contains("SIM TICK")));
        }

        Assert.NotEqual(before, PlayerDataManager.SaveGarageMergeBoard());
        Assert.True(PlayerDataManager.wallet.GetAmountOfExperience() > experience);
    }

    [Fact]
    public void ASpawnerBoxedInByHiddenItemsLeavesTheSimulationRunning()
    {
        var hidden = (ItemType.Vase_01, ItemVisibility.Hidden);
        var flower = (ItemType.Flower_03, ItemVisibility.Visible);
        var none = (ItemType.None, ItemVisibility.Visible);
        // The test name calls the lone flower a spawner boxed in by hidden items. Exactly three
        // ticks for three requested actions means the run reaches its count rather than stopping
        // early.
        TestGame.Start(board: TestGame.Board(hidden, hidden, hidden, none, none, none, none, hidden, flower, hidden, none, none, none, none, hidden, hidden, hidden));
        var autoPlayer = Object.FindObjectOfType<AutoPlayer>();
        // Instant mode is why the tick count is checked straight after StartSimulation returns,
        // with no wait command in between.
        autoPlayer.instantSimulation = true;
        autoPlayer.actionsToSimulate = 3;
        autoPlayer.writeToFile = false;

        using (var log = new LogCapture())
        {
            autoPlayer.StartSimulation();
            Assert.Equal(3, log.lines.Count(l => l.text.Contains("SIM TICK")));
        }
    }

    [Fact]
    public void TheTesterScenesSaveAndLoadAndPlayADebrisGroupToItsEnd()
    {
        var game = TestGame.Load("SerializationPerformanceTester");
        game.Execute("tap Test");
        Assert.Contains("Load took", TestGame.Screen());
        // The tester's save must leave the garage board file in Unity's persistent data folder.
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "mergeboard_garage.json")));

        game = TestGame.Load("DebrisAnimationTester");
        game.Execute("tap PlayNormally");
        game.Execute("wait 4");
        // After four seconds the screen dump must show the mess object on its Removed animation
        // and the cleared object on Standing.
        Assert.Contains("DrivewayRemoveTrash1_Mess: spine skin default [0:Removed]", TestGame.Screen());
        Assert.Contains("DrivewayRemoveTrash1_Cleared: spine skin default [0:Standing]", TestGame.Screen());
    }

    [Fact]
    public void DebugManagerPutsANewItemIntoTheFirstEmptyCell()
    {
        // The first row holds a visible vase, an empty cell and a hidden vase. The new chest must
        // land at (1, 0), the first empty cell, and be visible even though the next cell's item is
        // hidden.
        TestGame.Start(board: TestGame.Board((ItemType.Vase_01, ItemVisibility.Visible), (ItemType.None, ItemVisibility.Visible), (ItemType.Vase_02, ItemVisibility.Hidden)));

        Object.FindObjectOfType<DebugManager>().AddNewItemToBoard(ItemType.ChestBasic_01);

        var placed = PlayerDataManager.garageMergeBoard.GetItemAtPosition(new Coordinate(1, 0));
        Assert.Equal(ItemType.ChestBasic_01, placed.GetItemType());
        Assert.Equal(ItemVisibility.Visible, placed.GetVisibility());
    }
}
