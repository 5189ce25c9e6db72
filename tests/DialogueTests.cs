/*
 * Plays dialogue through a started game and checks how dialogue state, director group states and
 * saved progress move together. Bubble reads the spoken line from the GenericDialog screen dump.
 * The tests advance by tapping the click blocker or the skip button between short waits, so the
 * timing comes from those waits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogueTests
{
    /// <summary>
    /// Returns the bubble text from its first quote mark onward, quotes included, so a line ending
    /// with text "Hi" gives "Hi" with its quotes. It returns null when no GenericDialog exists or
    /// no BubbleText line is found.
    /// </summary>
    private static string Bubble()
    {
        if (Engine.FindTarget("GenericDialog") == null)
        {
            return null;
        }
        var line = TestGame.Screen("GenericDialog").Split('\n').FirstOrDefault(l => l.Contains("BubbleText"));
        return line?.Substring(line.IndexOf('"'));
    }

    [Fact]
    public void AStepWalksItsEntriesAndTheNextGroupWaitsUntilItIsDone()
    {
        var game = TestGame.Start(dialogs: true);
        var groups = DirectorEventGroups.groups;
        Assert.Equal(DirectorGroupState.Running, groups[DCGroupId.GrannysHouse].state);
        Assert.True(DialogueRunner.singleton.IsWorldInputBlocked());

        var texts = new List<string> { Bubble() };
        int confirmations = 0;
        // The loop runs at most 60 rounds of 0.2 seconds, twelve seconds in all, and ends early
        // once GrannysHouse ends. Throughout, GateOpen must stay NotRunning, showing that the next
        // group waits for the current one.
        for (int i = 0; i < 60 && groups[DCGroupId.GrannysHouse].state != DirectorGroupState.Ended; i++)
        {
            Assert.False(DialogueRunner.singleton.IsDialogCompleted());
            Assert.Equal(DirectorGroupState.NotRunning, groups[DCGroupId.GateOpen].state);
            if (GameObject.Find("DialogClickBlocker") != null)
            {
                game.Execute("tap DialogClickBlocker");
                confirmations++;
                // Bubble is read right after each confirmation, and null reads are filtered out
                // before the distinct count below. The read after the last confirmation may
                // therefore find no dialog without failing the test.
                texts.Add(Bubble());
            }
            game.Execute("wait 0.2");
        }

        Assert.Equal(5, confirmations);
        Assert.Equal("\"You wanted to see me Grandma?\"", texts[0]);
        // Six reads are taken in all: the first bubble plus one per confirmation. Five distinct
        // non-null texts means every confirmed entry showed a new line.
        Assert.Equal(5, texts.Where(t => t != null).Distinct().Count());
        Assert.Equal(DirectorGroupState.Ended, groups[DCGroupId.GrannysHouse].state);
        Assert.Equal(DirectorGroupState.Running, groups[DCGroupId.GateOpen].state);
        Assert.Contains(DCGroupId.GrannysHouse, PlayerDataManager.progressState.GetAllCompletedDirectorEventGroups());
    }

    [Fact]
    public void SkipEndsTheStepButKeepsWhatItLeavesBehind()
    {
        var game = TestGame.Start(dialogs: true);
        // Each skip is followed by a one-second wait before the next, so every skip ends a
        // separate step. After the second skip, the gate's stored animation must already record
        // GateOpen.
        game.Execute("tap SkipButton");
        game.Execute("wait 1");
        game.Execute("tap SkipButton");
        game.Execute("wait 1");
        Assert.Contains(("DrivewayGate", "Default", "GateOpen"), PlayerDataManager.progressState.GetStoredAnimationStates());

        game.Execute("tap SkipButton");
        game.Execute("wait 1");
        Assert.True(HotspotController.singleton.IsHotspotVisible(HotspotId.GarageMergeGrid));
        Assert.Equal(DirectorGroupState.Ended, DirectorEventGroups.groups[DCGroupId.MansionShowAndMoveToGarage].state);
        Assert.False(DialogueRunner.singleton.IsWorldInputBlocked());
    }

    [Fact]
    public void ADialogOverAPopupTakesThePressesAndThePopupStaysOpen()
    {
        var game = TestGame.Start();
        HotspotController.singleton.TryToActivateHotspot(HotspotId.DrivewayRemoveTrash1);
        game.Execute("wait 0.5");
        game.Execute("tap DrivewayRemoveTrash1");
        game.Execute("wait 1");

        // Dialogue is switched on only after the merge goals popup is open, so the playback starts
        // over that popup. Skipping must then end the dialog and leave the popup as the open menu.
        GameStateFlags.dontShowDialogue = false;
        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.FirstMergeGoalMenuOpen, 0);
        game.Execute("wait 1");
        game.Execute("tap SkipButton");
        game.Execute("wait 1");

        Assert.True(DialogueRunner.singleton.IsDialogCompleted());
        Assert.Equal(MenuTags.mergeGoalsPopupMenuTag, MenuController.singleton.GetNameOfCurrentOpenMenu());
    }
}
