/*
 * Builds a fixed, static table of tutorial groups keyed by DCGroupId, each holding events that
 * play a TutorialStep dialog and often start a tutorial-hand hint once board, menu, item or
 * hotspot conditions hold. Most groups' first predicate calls IsCompleted on another key of the
 * same table, so a group unlocks only after an earlier one reaches the Ended state; the chain
 * branches after RoddyAppearsFirstTime and DrivewayGateClearMansionSign. Event lambdas read and
 * drive shared singletons (DialogueRunner, TutorialHandController, UnityBoardController,
 * MenuController, HotspotController) and pace item spawning through the static SpawnStopper. The
 * trailing static methods set groups to Ended, either only in memory or, through
 * MarkEventGroupPermanentlyCompleted, also in saved progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything here is static, so the table and each group's state are shared by every caller for as
/// long as the class is loaded, and a state change is seen by every predicate that calls
/// IsCompleted. Every event passes true as its first constructor argument except the first three
/// fountain events, which pass false. Many later groups use the merge-goals popup tag as their done
/// check, so opening that menu ends them.
/// </summary>
public static class DirectorEventGroups
{
    /// <summary>
    /// Delay handed to StartPlaybackOf by most actions below; GrannysHouse passes a literal 0, and
    /// GateOpen, MansionShowAndMoveToGarage and CanSellItems pass 0.2f, so changing this constant
    /// leaves those four unchanged.
    /// </summary>
    private const float dialogStartDelay = 0.5f;

    /// <summary>
    /// In every entry the second predicate returns false; the first returns true for GrannysHouse,
    /// reads saved progress for CanSellItems, reads a hotspot for the fountain group, and otherwise
    /// returns IsCompleted of an earlier key. Five groups wait on RoddyAppearsFirstTime and nine on
    /// DrivewayGateClearMansionSign, so each set can become eligible at once. Because IsCompleted
    /// indexes this same dictionary, these predicates work only after the initializer has finished
    /// assigning it.
    /// </summary>
    public static readonly Dictionary<DCGroupId, DirectorEventGroup> groups = new Dictionary<DCGroupId, DirectorEventGroup>
    {
        // Map
        [DCGroupId.GrannysHouse] = new DirectorEventGroup(
            mb => { return true; },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    _ => true,
                    _ => DialogueRunner.singleton.IsDialogCompleted(),
                    _ => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MapFirstView, 0),
                    () => {})
            }),

        // Map
        [DCGroupId.GateOpen] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GrannysHouse); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    _ => true,
                    _ => DialogueRunner.singleton.IsDialogCompleted(),
                    _ => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MapGateOpen, 0.2f),
                    () => {})
            }),

        [DCGroupId.MansionShowAndMoveToGarage] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GateOpen); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    _ => true,
                    _ => DialogueRunner.singleton.IsDialogCompleted(),
                    _ => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MapFromMansionToGarage, 0.2f),
                    () => {})
            }),

        // Garage
        [DCGroupId.GarageTutorialStep01] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.MansionShowAndMoveToGarage); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    _ => UnityBoardController.singleton.BoardIsVisible(),
                    mb => !mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_01), // skip dialog if already completed
                    mb => 
                    {
                        // The start check needs only a visible board, unlike the later garage
                        // steps that also require a visible source item; the done check turns true
                        // as soon as no visible GardenToolBarrel_01 remains on the board.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroFirstMerge, dialogStartDelay);
                        // Source and target are the same type, both Visible, so the hint runs
                        // between two visible GardenToolBarrel_01 items; the paired end action
                        // calls StopDrag, so every StartDragging here keeps a matching StopDrag in
                        // its end action.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenToolBarrel_01, ItemVisibility.Visible, 
                            ItemType.GardenToolBarrel_01, ItemVisibility.Visible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();}) // tutorial hand will also call animation
            }),
        [DCGroupId.GarageTutorialStep02] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep01); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_02),
                    mb => !mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_02), // skip dialog if already completed
                    mb => 
                    {
                        // Step 02 adds an item test to its start check, so it waits for a visible
                        // GardenToolBarrel_02 and counts as done once none remains; a board that
                        // never shows one never starts this event.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroSecondMerge, dialogStartDelay);
                        // Same drag pattern as step 01 on the _02 type, with Visible on both ends.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenToolBarrel_02, ItemVisibility.Visible, 
                            ItemType.GardenToolBarrel_02, ItemVisibility.Visible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();})
            }),
        [DCGroupId.GarageTutorialStep03] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep02); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_03),
                    mb => mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_04),
                    mb => 
                    {
                        // Unlike steps 01 and 02, done is detected by a different type appearing:
                        // one visible GardenToolBarrel_04 satisfies the check even while
                        // GardenToolBarrel_03 items are still on the board.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroThirdMerge, dialogStartDelay);
                        // The target uses PartiallyVisible, so the hint points from a visible
                        // GardenToolBarrel_03 to a partially visible one; steps 01 and 02 use
                        // Visible on both sides.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenToolBarrel_03, ItemVisibility.Visible, 
                            ItemType.GardenToolBarrel_03, ItemVisibility.PartiallyVisible, 1f);
                    },
                    () => { TutorialHandController.singleton.StopDrag();})
            }),
        [DCGroupId.GarageTutorialStep04] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep03); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true, // fallback dialog while spawning
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenToolBarrel_04),
                    mb => mb.HasAtLeastOneVisibleItem(ItemType.GardenTools_01), // skip dialog if already completed
                    mb => 
                    {
                        // Step 04 switches from a drag to a tap hint: it starts with a visible
                        // GardenToolBarrel_04, is done once a visible GardenTools_01 exists, and
                        // its end action calls StopTap to match StartTap.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroFirstTap, dialogStartDelay);
                        // StartTap takes one item type and visibility instead of the source/target
                        // pair used by StartDragging.
                        TutorialHandController.singleton.StartTap(ItemType.GardenToolBarrel_04, ItemVisibility.Visible, 1f);
                        // Spawning is disabled only after the coroutine's 1.5 second wait, not at
                        // once; the coroutine runs on the DialogueRunner singleton, so if that
                        // component's game object is deactivated or destroyed first, Unity stops
                        // it and DisableSpawning is never reached.
                        DialogueRunner.singleton.StartCoroutine(WaitBeforeDisablingSpawning());
                    },
                    () => { TutorialHandController.singleton.StopTap(); }) // tutorial hand will also call animation
            }),
        [DCGroupId.GarageTutorialStep05] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep04); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true, // fallback dialog in case tap does not work out directly
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenTools_01),
                    mb => mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_01), // skip dialog if already completed
                    mb => 
                    {
                        // Passes repeatable: true, unlike step 04 whose tap target it shares; it
                        // starts with a visible GardenTools_01 and is done once a visible
                        // GardenGloves_01 exists.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroTapSpawnMore, dialogStartDelay);
                        // Taps GardenToolBarrel_04 again rather than the GardenTools_01 its start
                        // check looks for.
                        TutorialHandController.singleton.StartTap(ItemType.GardenToolBarrel_04, ItemVisibility.Visible, 1f);
                    },
                    () => { TutorialHandController.singleton.StopTap(); }, repeatable: true) // tutorial hand will also call animation
            }),
        [DCGroupId.GarageTutorialStep06] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep05); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_01),
                    mb => mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_02), // skip dialog if already completed
                    mb => 
                    {
                        // Step 06 starts with a visible GardenGloves_01 and is done once a
                        // GardenGloves_02 is visible; step 07 repeats the same pattern one type
                        // up, _02 to _03.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroGlovesLevel1Merge, dialogStartDelay);
                        // Target is PartiallyVisible, as in step 03.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenGloves_01, ItemVisibility.Visible, 
                            ItemType.GardenGloves_01, ItemVisibility.PartiallyVisible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();})
            }),
        [DCGroupId.GarageTutorialStep07] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep06); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_02),
                    mb => mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03), // skip dialog if already completed
                    mb => 
                    {
                        // Done once a GardenGloves_03 is visible; step 08 then starts from that
                        // same item on a visible board.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroGlovesLevel2Merge, dialogStartDelay);
                        // Drag from a visible GardenGloves_02 to a partially visible one,
                        // mirroring step 06.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenGloves_02, ItemVisibility.Visible, 
                            ItemType.GardenGloves_02, ItemVisibility.PartiallyVisible, 1f);
                    },
                    () => { TutorialHandController.singleton.StopDrag();})
            }),
        [DCGroupId.GarageTutorialStep08] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep07); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03),
                    mb => !UnityBoardController.singleton.BoardIsVisible(), // skip dialog if already completed
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MergeIntroGlovesMaxLevel, dialogStartDelay),
                    () => {})
            }),

        [DCGroupId.FirstMergeGoalVisibleInMap] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GarageTutorialStep08); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => !UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.FirstMergeGoalInMapVisible, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.FirstMergeGoalMenuOpen] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.FirstMergeGoalVisibleInMap); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => !mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03), // skip dialog if already completed
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.FirstMergeGoalMenuOpen, dialogStartDelay),
                    () => {
                        // skip spawning time after this event to prevent that all items can be merged directly here
                        // this gives some breathing space for the tutorial
                        SpawnStopper.SkipSpawningTime(16000);
                    })
            }),
        
        [DCGroupId.GetSaw_01] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.FirstMergeGoalMenuOpen); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => !UnityBoardController.singleton.BoardIsVisible() && HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTrash1),
                    mb => UnityBoardController.singleton.BoardIsVisible(),
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetSaw, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.GetSaw_02] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GetSaw_01); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible(),
                    mb => 
                    {
                        // Counts are read fresh on each call, so this check follows the live board
                        // rather than a value stored at start.
                        int numTools_01 = mb.CountVisibleItemsOfType(ItemType.GardenTools_01);
                        int numTools_02 = mb.CountVisibleItemsOfType(ItemType.GardenTools_02);
                        // Only the partially visible test is needed, and only for GardenTools_01;
                        // GardenTools_02 visibility is not consulted.
                        bool hasPartiallyVisible_01 = mb.HasAtLeastOnePartiallyVisibleItem(ItemType.GardenTools_01);

                        // Traced: 3 Tools_01 gives true; 2 Tools_01 with 1 Tools_02 gives true; 1
                        // of each with a partially visible Tools_01 gives true. 1 of each with
                        // none partially visible gives false, and so do 0 Tools_01 with 2 Tools_02
                        // or 4 Tools_01.
                        if(numTools_01 == 3
                            || (numTools_01 == 2 && numTools_02 == 1)
                            || (numTools_01 == 1 && numTools_02 == 1 && hasPartiallyVisible_01))
                            return true;
                        // skip dialog if already completed; Important: Check above ist still relevant after restart
                        return false; 
                    },
                    mb => 
                    {
                        // Plays the spawn-more dialog on every run of this repeatable event.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetSawSpawnMoreItems, dialogStartDelay);
                        // Same tap hint on GardenToolBarrel_04 as GarageTutorialStep05, stopped by
                        // StopTap in the end action.
                        TutorialHandController.singleton.StartTap(ItemType.GardenToolBarrel_04, ItemVisibility.Visible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopTap();}, repeatable: true) // tutorial hand will also call animation
            }),
        [DCGroupId.GetSaw_03] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GetSaw_02); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => 
                    {
                        // Both events of GetSaw_03 stop starting once the DrivewayRemoveTree
                        // hotspot is completed, whatever the item counts.
                        bool hasTreeHotspotCompletedAlready = HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTree);
                        int numTools_01 = mb.CountVisibleItemsOfType(ItemType.GardenTools_01);
                        // Starts only with exactly one or three visible Tools_01; two Tools_01
                        // leaves this event idle, the case the second event in this group picks up
                        // when one Tools_02 is also visible.
                        return !hasTreeHotspotCompletedAlready && UnityBoardController.singleton.BoardIsVisible()
                            && (numTools_01 == 3 || numTools_01 == 1);
                    },
                    mb => 
                    {
                        // Counted again here rather than reusing the start check's numbers, since
                        // the board can change between the two calls.
                        int numTools_01 = mb.CountVisibleItemsOfType(ItemType.GardenTools_01);
                        int numTools_02 = mb.CountVisibleItemsOfType(ItemType.GardenTools_02);
                        // Traced: 3 Tools_01 with 2 Tools_02 gives false because of the first
                        // clause; 1 Tools_01 with 1 Tools_02 gives false; 2 Tools_01 with 1
                        // Tools_02 gives true, which is exactly the second event's start
                        // condition; a hidden board always gives true.
                        return !UnityBoardController.singleton.BoardIsVisible() 
                            || (numTools_01 != 3 && (numTools_01 >= 2 || numTools_02 >= 2)); // first merge already done -> skip here
                    }, 
                    mb => 
                    {
                        // Dialog for the first of the three tool steps in this chain;
                        // GetSawMergeTools2 and GetSawMergeTools3 follow in later events.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetSawMergeTools1, dialogStartDelay);
                        // Drag from a visible Tools_01 to a partially visible Tools_01, the same
                        // shape as the gloves steps.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenTools_01, ItemVisibility.Visible, 
                            ItemType.GardenTools_01, ItemVisibility.PartiallyVisible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();},
                    repeatable: true), // support restarting from this event
                
                new DirectorEvent(true,
                    mb => 
                    {
                        // Shares the DrivewayRemoveTree guard with the first event, so both stop
                        // starting once that hotspot is done.
                        bool hasTreeHotspotCompletedAlready = HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTree);
                        int numTools_01 = mb.CountVisibleItemsOfType(ItemType.GardenTools_01);
                        int numTools_02 = mb.CountVisibleItemsOfType(ItemType.GardenTools_02);
                        // Needs exactly two Tools_01 and exactly one Tools_02; for example 2 and
                        // 2, or 3 and 1, do not start it.
                        return !hasTreeHotspotCompletedAlready && UnityBoardController.singleton.BoardIsVisible()
                            && (numTools_01 == 2 && numTools_02 == 1);
                    },
                    mb => 
                    {
                        // Done on a hidden board or exactly two visible Tools_02; a count of three
                        // or more Tools_02 does not satisfy this equality.
                        return !UnityBoardController.singleton.BoardIsVisible()
                            || mb.CountVisibleItemsOfType(ItemType.GardenTools_02) == 2; // first merge already done -> skip rest here
                    }, 
                    mb => 
                    {
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetSawMergeTools2, dialogStartDelay);
                        // Read again when the action runs, so the target choice follows the board
                        // at that moment rather than the start check's counts.
                        int numTools_01 = mb.CountVisibleItemsOfType(ItemType.GardenTools_01);
                        // One Tools_01 left picks a PartiallyVisible target; any other count, such
                        // as the two the start check required, picks a Visible target.
                        if(numTools_01 == 1)
                            TutorialHandController.singleton.StartDragging(ItemType.GardenTools_01, ItemVisibility.Visible, 
                                ItemType.GardenTools_01, ItemVisibility.PartiallyVisible, 1f);
                        else
                            TutorialHandController.singleton.StartDragging(ItemType.GardenTools_01, ItemVisibility.Visible, 
                                ItemType.GardenTools_01, ItemVisibility.Visible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();},
                    repeatable: true) // support restarting from this event
            }),
        [DCGroupId.GetSaw_05] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GetSaw_03); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => 
                    {
                        // Same DrivewayRemoveTree guard as GetSaw_03; this group is chained
                        // directly to GetSaw_03 by its first predicate.
                        bool hasTreeHotspotCompletedAlready = HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTree);
                        int numTools_02 = mb.CountVisibleItemsOfType(ItemType.GardenTools_02);
                        // Starts only with exactly two visible Tools_02; one or three do not start
                        // it.
                        return !hasTreeHotspotCompletedAlready && UnityBoardController.singleton.BoardIsVisible()
                            && numTools_02 == 2;
                    },
                    mb => 
                    {
                        // Done on a hidden board or exactly one visible Tools_03; two visible
                        // Tools_03 would leave it not done.
                        return !UnityBoardController.singleton.BoardIsVisible()
                            || mb.CountVisibleItemsOfType(ItemType.GardenTools_03) == 1; // second merge already done -> skip rest here
                    }, 
                    mb => 
                    {
                        // Third tool dialog; GetRidOfTheLog then starts once a GardenTools_03 is
                        // visible.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetSawMergeTools3, dialogStartDelay);
                        // Both ends Visible, so the hint runs between two visible Tools_02 items.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenTools_02, ItemVisibility.Visible, 
                            ItemType.GardenTools_02, ItemVisibility.Visible, 1f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();},
                    repeatable: true) // support restarting from this event
            }),
        [DCGroupId.GetRidOfTheLog] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GetSaw_05); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenTools_03),
                    mb => !UnityBoardController.singleton.BoardIsVisible(),
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GetRidOfTheLog, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.AnotherPairOfGlovesNeeded_01] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.GetRidOfTheLog); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => !UnityBoardController.singleton.BoardIsVisible() && HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTree),
                    mb => UnityBoardController.singleton.BoardIsVisible(),
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.AnotherPairOfGlovesNeeded, dialogStartDelay),
                    () => {
                        // skip spawning time after this event to prevent that all items can be merged directly here
                        // this gives some breathing space for the tutorial
                        SpawnStopper.SkipSpawningTime(16000);
                    })
            }),
        [DCGroupId.AnotherPairOfGlovesNeeded_02] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.AnotherPairOfGlovesNeeded_01); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible(),
                    mb => !UnityBoardController.singleton.BoardIsVisible() || mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_01), // sw completed already? -> skip sand skip board open
                    mb => 
                    {
                        // Starts on any visible board; the done check is already true whenever the
                        // board is hidden or a GardenGloves_01 is visible.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.AnotherPairOfGlovesNeeded_02, dialogStartDelay);
                        // Final argument is 3f here, where the garage tap hints pass 1f.
                        TutorialHandController.singleton.StartTap(ItemType.GardenToolBarrel_04, ItemVisibility.Visible, 3f);
                    }, 
                    () => { TutorialHandController.singleton.StopTap();})
            }),
        [DCGroupId.AnotherPairOfGlovesNeeded_03] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.AnotherPairOfGlovesNeeded_02); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_01),
                    mb => !UnityBoardController.singleton.BoardIsVisible() || mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_02),
                    mb => 
                    {
                        // No StartPlaybackOf in this action: this step and
                        // AnotherPairOfGlovesNeeded_04 show only the drag hint, without a dialog.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenGloves_01, ItemVisibility.Visible, 
                            ItemType.GardenGloves_01, ItemVisibility.PartiallyVisible, 3f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();},
                    repeatable: true) // support restarting from this event
            }),
        [DCGroupId.AnotherPairOfGlovesNeeded_04] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.AnotherPairOfGlovesNeeded_03); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_02),
                    mb => !UnityBoardController.singleton.BoardIsVisible() || mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03),
                    mb => 
                    {
                        // Final argument is 4f, against 3f in the previous step and 1f in the
                        // garage drags.
                        TutorialHandController.singleton.StartDragging(ItemType.GardenGloves_02, ItemVisibility.Visible, 
                            ItemType.GardenGloves_02, ItemVisibility.PartiallyVisible, 4f);
                    }, 
                    () => { TutorialHandController.singleton.StopDrag();},
                    repeatable: true) // support restarting from this event
            }),
        [DCGroupId.AnotherPairOfGlovesFound] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.AnotherPairOfGlovesNeeded_04); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() 
                        && mb.HasAtLeastOneVisibleItem(ItemType.GardenGloves_03)
                        && HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveTree),
                    mb => !UnityBoardController.singleton.BoardIsVisible(),
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.AnotherPairOfGlovesFound, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.RoddyAppearsFirstTime] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.AnotherPairOfGlovesFound); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => !UnityBoardController.singleton.BoardIsVisible() 
                            && HotspotController.singleton.IsHotspotVisible(HotspotId.MansionStairsMansionDoor),
                    mb => DialogueRunner.singleton.IsDialogCompleted(),
                    mb => 
                    {
                        // Starts only with the board hidden and the MansionStairsMansionDoor
                        // hotspot visible; done is read from DialogueRunner, not from item state.
                        DialogueRunner.singleton.StartPlaybackOf(TutorialStep.RoddyAppearsFirstTime, dialogStartDelay);
                        // directly let some time pass to spawn some items for next tutorial step
                        SpawnStopper.SkipSpawningTime(16000);
                        // Order matters as written: the skip is requested before spawning is
                        // allowed again; this is the only AllowSpawning call in the table,
                        // following the DisableSpawning from GarageTutorialStep04.
                        SpawnStopper.AllowSpawning();
                    },
                    () => {})
            }),
        [DCGroupId.MansionDoorHotspotOpened] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.RoddyAppearsFirstTime); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag
                        && MenuController.singleton.GetCurrentlyShownHotspotId() == HotspotId.MansionStairsMansionDoor,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() != MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.MansionDoorHotspotOpened, dialogStartDelay),
                    () => {})
            }),

        
        [DCGroupId.DrivewayGateRemoveLongGrass] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.RoddyAppearsFirstTime); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag
                        && MenuController.singleton.GetCurrentlyShownHotspotId() == HotspotId.DrivewayGateRemoveLongGrass,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() != MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayGateRemoveLongGrass, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayGateRemoveFallenTree] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.RoddyAppearsFirstTime); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayGateRemoveLongGrass),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayGateRemoveFallenTree, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayGateRemoveGroundDirt] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.RoddyAppearsFirstTime); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayGateRemoveFallenTree),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayGateRemoveGroundDirt, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayGateClearMansionSign] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.RoddyAppearsFirstTime); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayGateRemoveGroundDirt),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayGateClearMansionSign, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayGateClearedMansionSign] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayGateClearMansionSign),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayGateClearedMansionSign, dialogStartDelay),
                    () => {})
            }),



        [DCGroupId.DrivewayRemoveGrass] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag
                        && HotspotController.singleton.IsHotspotVisible(HotspotId.DrivewayRemoveGrass),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() != MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayRemoveGrass, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayRemoveLeaves2] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveGrass),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayRemoveLeaves2, dialogStartDelay),
                    () => {})
            }),

        [DCGroupId.DrivewayStatueHotspotOpened] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag
                        && MenuController.singleton.GetCurrentlyShownHotspotId() == HotspotId.DrivewayStatueRemoveWoodClutter,
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() != MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayStatueHotspotOpened, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayStatueRemoveWoodClutter] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayRemoveLeaves2),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayStatueRemoveWoodClutter, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayStatueRemoveBranches] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayStatueRemoveWoodClutter),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayStatueRemoveBranches, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayStatueRemoveTarpaulin] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.DrivewayStatueRemoveTarpaulin),
                    mb => true,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayStatueRemoveTarpaulin, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayPrepareFlowerbed1] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.IsHotspotVisible(HotspotId.DrivewayPrepareFlowerbed1),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayPrepareFlowerbed1, dialogStartDelay),
                    () => {})
            }),
        [DCGroupId.DrivewayPlantFlower1] = new DirectorEventGroup(
            mb => { return IsCompleted(DCGroupId.DrivewayGateClearMansionSign); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => HotspotController.singleton.IsHotspotVisible(HotspotId.DrivewayPlantFlower1),
                    mb => MenuController.singleton.GetNameOfCurrentOpenMenu() == MenuTags.mergeGoalsPopupMenuTag,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.DrivewayPlantFlower1, dialogStartDelay),
                    () => {})
            }),

        [DCGroupId.CanSellItems] = new DirectorEventGroup(
            mb => { return PlayerDataManager.progressState.GetCanSellItems(); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(true,
                    mb => UnityBoardController.singleton.BoardIsVisible() && !MenuController.singleton.IsMenuOpen(),
                    mb => DialogueRunner.singleton.IsDialogCompleted(),
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.CanSellItems, 0.2f),
                    () => {})
            }),


        //////////////////////////////////// MAP FOUNTAIN SHOW

        [DCGroupId.GardenRightFountainRemoveOvergrownBushes] = new DirectorEventGroup(
            mb => { return HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.GardenRightFountainRemoveWater); },
            mb => { return false; },
            events: new[]
            {
                new DirectorEvent(false,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.GardenRightFountainRemoveOvergrownBushes),
                    mb => true,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GardenRightFountainRemoveOvergrownBushes, dialogStartDelay),
                    () => {}),
                new DirectorEvent(false,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.GardenRightFountainFixBase),
                    mb => true,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GardenRightFountainFixBase, dialogStartDelay),
                    () => {}),
                new DirectorEvent(false,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.GardenRightFountainFixFountain),
                    mb => true,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GardenRightFountainFixFountain, dialogStartDelay),
                    () => {}),
                new DirectorEvent(true,
                    mb => HotspotController.singleton.CheckIfHotspotHasBeenCompleted(HotspotId.GardenRightFountainPlaceTop),
                    mb => true,
                    mb => DialogueRunner.singleton.StartPlaybackOf(TutorialStep.GardenRightFountainPlaceTop, dialogStartDelay),
                    () => {}),
            }),
    };



    /// <summary>
    /// Started from GarageTutorialStep04's action through DialogueRunner.singleton.StartCoroutine,
    /// since an iterator like this runs only when a MonoBehaviour hosts it.
    /// </summary>
    static IEnumerator WaitBeforeDisablingSpawning()
    {
        // WaitForSeconds uses scaled game time, so with Time.timeScale at 0 the wait does not
        // finish and spawning stays enabled meanwhile.
        yield return new WaitForSeconds(1.5f);
        // Runs once per started coroutine; starting the action twice would queue two calls.
        SpawnStopper.DisableSpawning();
    }


    /// <summary>
    /// Used by most groups' first predicate to form the unlock chain, so its result decides when
    /// each later group becomes eligible.
    /// </summary>
    public static bool IsCompleted(DCGroupId groupId)
    {
        // Only the Ended state counts; any other state gives false. The dictionary indexer throws
        // KeyNotFoundException for a DCGroupId that has no entry in the table.
        return groups[groupId].state == DirectorGroupState.Ended;
    }



    /// <summary>
    /// Sets every group in the table to Ended in memory only; unlike
    /// MarkEventGroupPermanentlyCompleted it writes nothing to PlayerDataManager.progressState.
    /// </summary>
    public static void CompleteAllEventGroupsForDebugging()
    {
        // Walks all values of the enum rather than groups.Keys.
        Array allEventGroupIds = Enum.GetValues(typeof(DCGroupId));
        List<DCGroupId> allDefinedEventGroupIds = new List<DCGroupId>();
        foreach (DCGroupId id in allEventGroupIds)
        {
            // Drops enum values that have no group, so EndEventGroupsCompletedEarlier below never
            // indexes a missing key.
            if(groups.ContainsKey(id))
            {
                allDefinedEventGroupIds.Add(id);
            }
        }

        // end all (yet completed) event groups
        EndEventGroupsCompletedEarlier(allDefinedEventGroupIds);
    }



    /// <summary>
    /// Persists completion first, then optionally updates the in-memory state that IsCompleted
    /// reads.
    /// </summary>
    public static void MarkEventGroupPermanentlyCompleted(DCGroupId groupId, bool alsoMarkAsEnded = true)
    {
        // Saved whatever alsoMarkAsEnded says.
        PlayerDataManager.progressState.SetDirectorEventGroupCompleted(groupId);

        // With alsoMarkAsEnded false, IsCompleted keeps returning false for this group, so groups
        // chained on it stay locked until its state becomes Ended another way; groups[groupId]
        // throws for an id with no entry.
        if(alsoMarkAsEnded)
            groups[groupId].state = DirectorGroupState.Ended;
    }



    /// <summary>
    /// Applies Ended to each listed id without touching saved progress; an empty list changes
    /// nothing and a duplicate id simply sets the same state again.
    /// </summary>
    public static void EndEventGroupsCompletedEarlier(List<DCGroupId> groupIds)
    {
        foreach (DCGroupId id in groupIds)
        {
            // Throws KeyNotFoundException on the first id absent from groups, leaving the ids
            // before it already Ended.
            groups[id].state = DirectorGroupState.Ended;
        }
    }
}
