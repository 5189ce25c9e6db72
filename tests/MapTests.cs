/*
 * Checks map hotspots, debris, stored animations and the camera. Tests write progress directly
 * into PlayerDataManager, for example by adding completion entries to GetCompletedHotspots. They
 * then ask HotspotController to re-evaluate, or load a scene, and read results from screen dumps.
 * The order of setup matters: progress is changed first, and activation or loading comes after.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    [Fact]
    public void CompletingAMergeGoalOpensItsFollowUpsRecordsItAndClearsItsDebris()
    {
        // The only board item is the gloves, which the trash goal uses up; none may stay visible
        // after completion.
        var game = TestGame.Start(board: TestGame.Board((ItemType.GardenGloves_03, ItemVisibility.Visible)));
        var hotspots = HotspotController.singleton;
        hotspots.TryToActivateHotspot(HotspotId.DrivewayRemoveTrash1);
        game.Execute("wait 0.5");

        Assert.True(hotspots.TryToCompleteHotspot(HotspotId.DrivewayRemoveTrash1));
        game.Execute("wait 2");

        Assert.True(PlayerDataManager.progressState.GetCompletedHotspots().ContainsKey(HotspotId.DrivewayRemoveTrash1));
        Assert.False(hotspots.IsHotspotVisible(HotspotId.DrivewayRemoveTrash1));
        Assert.True(hotspots.IsHotspotVisible(HotspotId.DrivewayRemoveTree));
        Assert.Equal(0, PlayerDataManager.garageMergeBoard.CountVisibleItemsOfType(ItemType.GardenGloves_03));
        // The debris screen must show the mess played to Removed and the cleared look present once
        // the goal completes.
        Assert.Contains("DrivewayRemoveTrash1_Mess: spine skin default [0:Removed]", TestGame.Screen("Debris_DrivewayRemoveTrash1"));
        Assert.Contains("DrivewayRemoveTrash1_Cleared:", TestGame.Screen("Debris_DrivewayRemoveTrash1"));

        // A restart rebuilds the map from saved progress. The mess must not come back, while the
        // cleared look and the newly opened tree marker must be there without replaying anything.
        game = TestGame.Restart();
        Assert.DoesNotContain("DrivewayRemoveTrash1_Mess", TestGame.Screen("Debris_DrivewayRemoveTrash1"));
        Assert.Contains("DrivewayRemoveTrash1_Cleared:", TestGame.Screen("Debris_DrivewayRemoveTrash1"));
        Assert.Contains("DrivewayRemoveTree/HotSpotVisual", TestGame.Screen("DrivewayRemoveTree"));
    }

    [Fact]
    public void ADebrisItemWithNoTargetIsSkippedAndDoneGoalsStillShowTheirClearedLook()
    {
        // A scene registered under a new name builds the mansion, then adds a debris item with no
        // target to the trash debris. Loading it checks that this item is skipped while the others
        // still show their completed state.
        UnityEngine.SceneManagement.SceneManager.RegisterScene("MansionWithAnUntargetedDebrisItem", () =>
        {
            MansionScene.Build();
            GameObject.Find("Debris_DrivewayRemoveTrash1").GetComponent<DebrisDefinition>().debrisItems.Add(new DebrisItem { action = DebrisAction.RemoveFast });
        });
        PlayerDataManager.CreateNewPlayer();
        // Completion is written before the scene loads, so the debris must start directly in its
        // cleared look.
        PlayerDataManager.progressState.GetCompletedHotspots()[HotspotId.DrivewayRemoveTrash1] = 1;

        TestGame.Load("MansionWithAnUntargetedDebrisItem");
        Assert.DoesNotContain("DrivewayRemoveTrash1_Mess", TestGame.Screen("Debris_DrivewayRemoveTrash1"));
        Assert.Contains("DrivewayRemoveTrash1_Cleared:", TestGame.Screen("Debris_DrivewayRemoveTrash1"));
    }

    [Fact]
    public void StoredAnimationsPlayAgainAtStartPassingOverOneWhoseObjectIsGone()
    {
        PlayerDataManager.CreateNewPlayer();
        // A stored state for an object that does not exist on the map is saved first. Loading must
        // pass over it and still replay the statue's stored animation.
        PlayerDataManager.progressState.UpdateStoredAnimationState("GoneFromTheMap", "Default", "Uncovered");
        PlayerDataManager.progressState.UpdateStoredAnimationState(GameObjectNames.drivewayStatue, "Default", "Uncovered");

        TestGame.Load("Mansion");
        Assert.Contains("[0:Uncovered]", TestGame.Screen(GameObjectNames.drivewayStatue));
    }

    [Fact]
    public void ADragPansTheMapAndTheWheelZoomsWithinItsBounds()
    {
        var game = TestGame.Start();
        var camera = UnityEngine.Object.FindObjectOfType<MapCamera>();
        var before = camera.transform.position;

        game.Execute("drag DrivewayRemoveTrash1 GarageMergeGrid");
        Assert.NotEqual(before, camera.transform.position);
        // Scrolling 5 must leave the camera at size 4, and scrolling -50 at size 11. A -50 scroll
        // is large enough to hit the limit, so 11 is the bound on that side.
        game.Execute("scroll 5");
        Assert.Contains("size 4", TestGame.Screen("Map Camera"));
        game.Execute("scroll -50");
        Assert.Contains("size 11", TestGame.Screen("Map Camera"));
    }

    [Fact]
    public void AnUnlockAreaOpensOnlyAtItsLevelAndThenOpensWhatFollows()
    {
        var game = TestGame.Start();
        var hotspots = HotspotController.singleton;
        var completed = PlayerDataManager.progressState.GetCompletedHotspots();
        // Grass is marked done so the unlock marker can be activated. At the starting level,
        // tapping it opens the locked-area popup instead of unlocking.
        completed[HotspotId.DrivewayRemoveGrass] = 1;
        hotspots.TryToActivateHotspot(HotspotId.DrivewayUnlockNextArea);
        game.Execute("wait 1");

        game.Execute("tap DrivewayUnlockNextArea");
        game.Execute("wait 1");
        Assert.Equal(MenuTags.lockedAreaPopupMenuTag, MenuController.singleton.GetNameOfCurrentOpenMenu());
        game.Execute("tap LockedAreaCloseButton");
        game.Execute("wait 1");

        // The level is set to 3 and the recheck is given the same level. The marker must then show
        // its ready look, and a tap must complete it and open the next garden hotspot.
        PlayerDataManager.progressState.SetCurrentPlayerLevel(3);
        hotspots.RecheckIfVisibleHotspotsCanBeUnlocked(3);
        game.Execute("wait 1");
        Assert.Contains("UnlockAreaReady", TestGame.Screen("DrivewayUnlockNextArea"));
        game.Execute("tap DrivewayUnlockNextArea");
        game.Execute("wait 2");
        Assert.True(hotspots.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayUnlockNextArea));
        Assert.True(hotspots.IsHotspotVisible(HotspotId.GardenRightStairsRemoveWood));

        // The unlocked area's marker goes back to the pool, behind one more idle marker, and
        // serves the second hotspot to open after it.
        game.Execute("wait 2");
        completed[HotspotId.GardenRightFountainRemoveWater] = 1;
        hotspots.TryToActivateHotspot(HotspotId.GardenRightBottomCornerRemoveLeaves);
        completed[HotspotId.GardenRightBottomCornerRemoveLeaves] = 1;
        hotspots.TryToActivateHotspot(HotspotId.GardenRightUnlockNextArea2);
        // Both parents of the second unlock area are marked done before it is activated, so the
        // recheck at level 6 can make it ready.
        hotspots.RecheckIfVisibleHotspotsCanBeUnlocked(6);
        game.Execute("wait 1");
        Assert.Contains("UnlockAreaReady", TestGame.Screen("GardenRightUnlockNextArea2"));
    }

    [Fact]
    public void MakeAllVisibleOpensEveryHotspotAndLeavesTheOpenOnesAsTheyAre()
    {
        var game = TestGame.Start();
        Assert.True(HotspotController.singleton.IsHotspotVisible(HotspotId.GarageMergeGrid));

        game.Execute("menu HotspotController \"Make ALL visible\"");
        // Every defined hotspot id must be visible after the menu command, including
        // GarageMergeGrid, which was already open.
        Assert.All(HotspotDefinitions.definitions.Keys, id => Assert.True(HotspotController.singleton.IsHotspotVisible(id)));
    }

    [Fact]
    public void AHotspotOpensOnlyOnceAllItsLockingParentsAreCompleted()
    {
        TestGame.Start();
        var hotspots = HotspotController.singleton;
        var completed = PlayerDataManager.progressState.GetCompletedHotspots();
        var locked = HotspotId.GardenRightTopAndLeftCornersPlantFlowers;

        // With only one of the two parent flowerbeds done, activation is refused. It succeeds once
        // the second parent is marked done.
        completed[HotspotId.GardenRightTopCornerPrepareFlowerbeds] = 1;
        hotspots.TryToActivateHotspot(locked);
        Assert.False(hotspots.IsHotspotVisible(locked));

        completed[HotspotId.GardenRightLeftCornerPrepareFlowerbeds] = 1;
        hotspots.TryToActivateHotspot(locked);
        Assert.True(hotspots.IsHotspotVisible(locked));
    }
}
