/*
 * Drives popup menus through taps and waits in a started game. It checks the menu the controller
 * reports as open, the blocking layer, the merge goals popup and the saved settings file. Most
 * steps wait after a tap because popups animate in and out, and one test shows a close tap being
 * refused while a popup is still appearing.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void NestedPopupsReturnToThePreviousOneAndTheMapWaitsForTheLastToClose()
    {
        var game = TestGame.Start();
        var menus = MenuController.singleton;

        game.Execute("tap SettingsButton");
        game.Execute("wait 1");
        Assert.Equal(MenuTags.settingsPopupMenuTag, menus.GetNameOfCurrentOpenMenu());

        // A not-enough popup is opened over Settings. Tapping the blocking layer must close only
        // the top popup, return to Settings, and leave the layer in place.
        menus.ShowNotEnoughSomethingPopupMenu((Currencies.Diamonds, 5));
        game.Execute("wait 1");
        Assert.Equal(MenuTags.notEnoughSomethingPopupMenuTag, menus.GetNameOfCurrentOpenMenu());

        game.Execute("tap BlockingLayer");
        game.Execute("wait 1");
        Assert.Equal(MenuTags.settingsPopupMenuTag, menus.GetNameOfCurrentOpenMenu());
        Assert.Contains("SettingsTitle: text \"Settings\"", TestGame.Screen("SettingsPopup"));
        Assert.DoesNotContain("NotEnoughTitle", TestGame.Screen("NotEnoughPopup"));
        Assert.True(UnityEngine.GameObject.Find("BlockingLayer") != null);

        // Closing the last popup must leave no menu open and remove the blocking layer.
        game.Execute("tap SettingsCloseButton");
        game.Execute("wait 1");
        Assert.False(menus.IsMenuOpen());
        Assert.Null(UnityEngine.GameObject.Find("BlockingLayer"));
    }

    [Fact]
    public void ASceneStartedAgainOverAnOpenPopupOpensWithNoPopupAndTheHotspotsTakeTaps()
    {
        var game = TestGame.Start();
        game.Execute("tap SettingsButton");
        game.Execute("wait 1");

        // Reloading the scene while Settings is open must start with no menu, and a tap on the
        // merge grid hotspot must then open the board.
        game = TestGame.Load("Mansion");
        Assert.False(MenuController.singleton.IsMenuOpen());
        game.Execute("tap GarageMergeGrid");
        game.Execute("wait 1");
        Assert.True(UnityBoardController.singleton.BoardIsVisible());
    }

    [Fact]
    public void ACloseTapWhileThePopupStillAppearsIsRefused()
    {
        PlayerDataManager.CreateNewPlayer();
        // With settle set to false the popup is still appearing when the close tap arrives. The
        // tap must be refused and logged, and the popup must stay open after it finishes.
        var game = TestGame.Load("NotEnoughTestScene", settle: false);
        using var logs = new LogCapture();

        game.Execute("tap NotEnoughCloseButton");
        Assert.True(logs.Has("NotEnoughSomethingSection received click before transition was completed!"));
        game.Execute("wait 1.5");
        Assert.Equal(MenuTags.notEnoughSomethingPopupMenuTag, MenuController.singleton.GetNameOfCurrentOpenMenu());

        // Once the popup has settled, ShopButton closes it and leaves no menu open.
        game.Execute("tap ShopButton");
        game.Execute("wait 1");
        Assert.False(MenuController.singleton.IsMenuOpen());
    }

    [Fact]
    public void TheSettingsTogglesChangeTheSavedSettings()
    {
        var game = TestGame.Start();
        game.Execute("tap SettingsButton");
        game.Execute("wait 1");

        game.Execute("tap MusicToggle");
        game.Execute("tap SoundEffectsToggle");
        game.Execute("pause");

        Assert.False(PlayerDataManager.gameSettings.GetMusicOn());
        Assert.False(PlayerDataManager.gameSettings.GetSoundEffectsOn());
        // The settings file is read after pause, so the settings must already be on disk by then.
        // With both toggles off, no true value may remain in it.
        string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "gameSettings.json"));
        Assert.DoesNotContain("true", saved);
    }

    [Fact]
    public void AMergeGoalCompletesOnlyWhenEveryNeededItemIsThere()
    {
        // A single GardenGloves_02 shows 0/1, so it does not count toward the goal by itself. The
        // merge below turns a second copy at (0, 0) into something the goal accepts.
        var game = TestGame.Start(board: TestGame.Board((ItemType.GardenGloves_02, ItemVisibility.Visible)));
        HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayRemoveTrash1);
        game.Execute("wait 0.5");

        game.Execute("tap DrivewayRemoveTrash1");
        game.Execute("wait 1");
        Assert.Contains("GoalItemAmount1: text \"0/1\"", TestGame.Screen("MergeGoalsPopup"));
        // Pressing complete with the item missing must leave the popup open and the hotspot
        // incomplete.
        game.Execute("tap CompleteButton");
        game.Execute("wait 1");
        Assert.Equal(MenuTags.mergeGoalsPopupMenuTag, MenuController.singleton.GetNameOfCurrentOpenMenu());
        Assert.False(HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTrash1));
        game.Execute("tap MergeGoalsCloseButton");
        game.Execute("wait 1");

        var board = PlayerDataManager.garageMergeBoard;
        board.SetItemAtPosition(new Coordinate(1, 0), ItemFactory.CreateItem(ItemType.GardenGloves_02, Timer.GetCurrentTimeInUnixMilliseconds(), ItemVisibility.Visible, false));
        board.ProcessMerge(new Coordinate(1, 0), new Coordinate(0, 0), Timer.GetCurrentTimeInUnixMilliseconds());
        // Experience is read after the merge, so only the goal's reward is measured, and
        // completion must add exactly 1.
        long experience = PlayerDataManager.wallet.GetAmountOfExperience();
        game.Execute("tap DrivewayRemoveTrash1");
        game.Execute("wait 1");
        Assert.Contains("GoalCheckmark1: spine skin default [0:Shown]", TestGame.Screen("MergeGoalsPopup"));
        game.Execute("tap CompleteButton");
        game.Execute("wait 2");

        Assert.True(HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTrash1));
        Assert.False(MenuController.singleton.IsMenuOpen());
        Assert.Equal(experience + 1, PlayerDataManager.wallet.GetAmountOfExperience());
    }

    [Fact]
    public void InDebugModeHoldingCompleteForASecondForceCompletesTheGoal()
    {
        var game = TestGame.Start(board: TestGame.Board((ItemType.Vase_01, ItemVisibility.Visible)));
        HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayRemoveTrash1);
        game.Execute("tap DrivewayRemoveTrash1");
        game.Execute("wait 1");

        // A half-second hold fails while debug mode is off. With debug mode on, a 1.2-second hold
        // passes the one-second mark and forces completion even though the board only holds a
        // vase. The finally block resets the static flag so later tests do not run in debug mode.
        game.Execute("hold CompleteButton 0.5");
        Assert.False(HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTrash1));
        GameStateFlags.debugMode = true;
        try
        {
            game.Execute("hold CompleteButton 1.2");
        }
        finally
        {
            GameStateFlags.debugMode = false;
        }

        Assert.True(HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTrash1));
    }
}
