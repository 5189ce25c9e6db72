/*
 * Plays the tutorial's dialogs. Each TutorialStep that the Director starts plays its own run of
 * DialogueDefinitions entries, in order, after a delay. An entry is carried out action by action
 * (DialogAction) through an IDialogueRunner: the generic dialog with characters on both sides or
 * the compact one. Its taps wait on a full-screen click blocker. Skip, or GameStateFlags.
 * dontShowDialogue, ends the step at once but still carries out its lasting effects (hotspots that
 * open, stored animations), so the game never stalls behind a skipped dialog. While a dialog shows,
 * the world takes no input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs at most one step's playback coroutine at a time; the fields below are shared between that
/// coroutine, the public calls from other scripts and the click blocker's tap callback.
/// </summary>
public class DialogueRunner : MonoBehaviour
{
    /// <summary>
    /// The entries each step plays, in order: the runs that the comments of DialogueDefinitions
    /// mark, cut where the texts change subject.
    /// </summary>
    private static readonly Dictionary<TutorialStep, DialogId[]> stepDialogs = new Dictionary<TutorialStep, DialogId[]>
    {
        [TutorialStep.MapFirstView] = new[]
        {
            DialogId.MapGrandmasHouse_01, DialogId.MaddieGrandma_01_01, DialogId.MaddieGrandma_01_02, DialogId.MaddieGrandma_01_03,
            DialogId.MaddieGrandma_01_04, DialogId.MaddieGrandma_01_05, DialogId.MaddieGrandma_01_06, DialogId.MaddieGrandma_01_07,
            DialogId.MaddieGrandma_01_08, DialogId.MaddieGrandma_01_09
        },
        [TutorialStep.MapGateOpen] = new[]
        {
            DialogId.MapGateOpen_01, DialogId.MaddieGate_02_02, DialogId.MaddieGate_02_03, DialogId.MaddieGate_02_04, DialogId.MaddieGate_02_05
        },
        [TutorialStep.MapFromMansionToGarage] = new[]
        {
            DialogId.MapFromMansionToGarage_01, DialogId.MaddieGarage_03_02, DialogId.MaddieGarage_03_03,
            DialogId.MapFromGarageToMergeGrid_04, DialogId.MaddieGarage_04_02
        },
        [TutorialStep.MergeIntroFirstMerge] = new[] { DialogId.MaddieGarage_05_01 },
        [TutorialStep.MergeIntroSecondMerge] = new[] { DialogId.MaddieGarage_05_02 },
        [TutorialStep.MergeIntroThirdMerge] = new[] { DialogId.MaddieGarage_05_03 },
        [TutorialStep.MergeIntroFirstTap] = new[] { DialogId.MaddieGarage_05_04 },
        [TutorialStep.MergeIntroTapSpawnMore] = new[] { DialogId.MaddieGarage_05_05 },
        [TutorialStep.MergeIntroGlovesLevel1Merge] = new[] { DialogId.MaddieGarage_05_06 },
        [TutorialStep.MergeIntroGlovesLevel2Merge] = new[] { DialogId.MaddieGarage_05_07 },
        [TutorialStep.MergeIntroGlovesMaxLevel] = new[] { DialogId.MaddieGarage_05_08 },
        [TutorialStep.FirstMergeGoalInMapVisible] = new[] { DialogId.MaddieGarage_05_09 },
        [TutorialStep.FirstMergeGoalMenuOpen] = new[] { DialogId.MaddieGarage_05_10 },
        [TutorialStep.GetSaw] = new[] { DialogId.MaddieGarage_06_02 },
        [TutorialStep.GetSawSpawnMoreItems] = new[] { DialogId.MaddieGarage_06_02_sli1 },
        [TutorialStep.GetSawMergeTools1] = new[] { DialogId.MaddieGarage_06_02_sli2 },
        [TutorialStep.GetSawMergeTools2] = new[] { DialogId.MaddieGarage_06_02_sli3 },
        [TutorialStep.GetSawMergeTools3] = new[] { DialogId.MaddieGarage_06_02_sli4 },
        [TutorialStep.GetRidOfTheLog] = new[] { DialogId.MaddieGarage_06_02_sli5 },
        [TutorialStep.AnotherPairOfGlovesNeeded] = new[] { DialogId.MaddieGarage_07_03 },
        [TutorialStep.AnotherPairOfGlovesNeeded_02] = new[] { DialogId.MaddieGarage_07_07 },
        [TutorialStep.AnotherPairOfGlovesFound] = new[] { DialogId.MaddieGarage_07_08 },
        [TutorialStep.RoddyAppearsFirstTime] = new[]
        {
            DialogId.RoddyAndMaddieFirstConversation_05, DialogId.RoddyAndMaddieFirstConversation_07, DialogId.RoddyAndMaddieFirstConversation_08,
            DialogId.RoddyAndMaddieFirstConversation_04, DialogId.RoddyAndMaddieFirstConversation_10, DialogId.RoddyAndMaddieFirstConversation_11,
            DialogId.RoddyAndMaddieFirstConversation_12, DialogId.RoddyAndMaddieFirstConversation_13, DialogId.RoddyAndMaddieFirstConversation_14,
            DialogId.RoddyAndMaddieFirstConversation_16, DialogId.RoddyAndMaddieFirstConversation_18, DialogId.RoddyAndMaddieFirstConversation_20,
            DialogId.RoddyAndMaddieFirstConversation_21, DialogId.RoddyAndMaddieFirstConversation_23, DialogId.RoddyAndMaddieFirstConversation_24,
            DialogId.RoddyAndMaddieFirstConversation_25, DialogId.RoddyAndMaddieFirstConversation_26, DialogId.RoddyAndMaddieFirstConversation_27,
            DialogId.RoddyAndMaddieFirstConversation_29, DialogId.RoddyAndMaddieFirstConversation_30, DialogId.RoddyAndMaddieFirstConversation_31,
            DialogId.RoddyAndMaddieFirstConversation_32
        },
        [TutorialStep.MansionDoorHotspotOpened] = new[] { DialogId.MaddieGarage_09_01 },
        [TutorialStep.DrivewayGateRemoveLongGrass] = new[] { DialogId.MaddieReader_DrivewayGateRemoveLongGrass },
        [TutorialStep.DrivewayGateRemoveFallenTree] = new[] { DialogId.MaddieReader_DrivewayGateRemoveFallenTree },
        [TutorialStep.DrivewayGateRemoveGroundDirt] = new[] { DialogId.MaddieReader_DrivewayGateRemoveGroundDirt },
        [TutorialStep.DrivewayGateClearMansionSign] = new[] { DialogId.MaddieReader_DrivewayGateClearMansionSign },
        [TutorialStep.DrivewayGateClearedMansionSign] = new[]
        {
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_17, DialogId.MaddieReader_DrivewayGateClearedMansionSign_18,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_19, DialogId.MaddieReader_DrivewayGateClearedMansionSign_21,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_22, DialogId.MaddieReader_DrivewayGateClearedMansionSign_23,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_24, DialogId.MaddieReader_DrivewayGateClearedMansionSign_25,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_26, DialogId.MaddieReader_DrivewayGateClearedMansionSign_27,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_28, DialogId.MaddieReader_DrivewayGateClearedMansionSign_29,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_30, DialogId.MaddieReader_DrivewayGateClearedMansionSign_32,
            DialogId.MaddieReader_DrivewayGateClearedMansionSign_33, DialogId.MaddieReader_DrivewayGateClearedMansionSign_34,
            DialogId.DrivewayGateClearedMansionSign_17, DialogId.DrivewayGateClearedMansionSign_18, DialogId.DrivewayGateClearedMansionSign_20
        },
        [TutorialStep.DrivewayRemoveGrass] = new[] { DialogId.MaddieReader_DrivewayStatuePicked },
        [TutorialStep.DrivewayRemoveLeaves2] = new[] { DialogId.MaddieReader_DrivewayRemoveLeaves2 },
        [TutorialStep.DrivewayStatueRemoveWoodClutter] = new[] { DialogId.MaddieReader_DrivewayStatueRemoveWoodClutter },
        [TutorialStep.DrivewayStatueRemoveBranches] = new[] { DialogId.MaddieReader_DrivewayStatueRemoveBranches },
        [TutorialStep.DrivewayStatueRemoveTarpaulin] = new[] { DialogId.MaddieReader_DrivewayStatueRemoveTarpaulin },
        [TutorialStep.DrivewayPrepareFlowerbed1] = new[] { DialogId.MaddieReader_DrivewayPrepareFlowerbed1 },
        [TutorialStep.DrivewayPlantFlower1] = new[] { DialogId.MaddieReader_DrivewayPlantFlower1 },
        [TutorialStep.DrivewayStatueHotspotOpened] = new[] { DialogId.MaddieReader_DrivewayStatueHotspotOpened },
        [TutorialStep.CanSellItems] = new[] { DialogId.MaddieReader_CanSellItems },
        [TutorialStep.GardenRightFountainRemoveOvergrownBushes] = new[] { DialogId.MaddieReader_GardenRightFountainRemoveOvergrownBushes },
        [TutorialStep.GardenRightFountainFixBase] = new[] { DialogId.MaddieReader_GardenRightFountainFixBase },
        [TutorialStep.GardenRightFountainFixFountain] = new[] { DialogId.MaddieReader_GardenRightFountainFixFountain },
        [TutorialStep.GardenRightFountainPlaceTop] = new[] { DialogId.MaddieReader_GardenRightFountainPlaceTop },
    };

    /// <summary>
    /// Set in Awake; other scripts reach this runner through it.
    /// </summary>
    public static DialogueRunner singleton;

    public GameObject splash;
    public GenericDialogRunner genericDialog;
    public GenericDialogRunner compactDialog;
    /// <summary>
    /// Off from Start on; it is switched on only by a RegisterFullscreenTaps action and switched
    /// off again when the confirmation wait ends or StopShowing runs.
    /// </summary>
    public ClickBlocker fullscreenClickBlocker;

    /// <summary>
    /// Goes Hidden, then TransitionIn in Show, Visible once the runner is ready, TransitionOut in
    /// Hide, and back to Hidden in StopShowing; IsWorldInputBlocked reads it, so input stays
    /// blocked during both transitions as well.
    /// </summary>
    private DialogState dialogState = DialogState.Hidden;
    /// <summary>
    /// Starts true, so IsDialogCompleted reports true before any step has played. StartPlaybackOf
    /// sets it false, and only the end of Play sets it true again.
    /// </summary>
    private bool dialogCompleted = true;
    /// <summary>
    /// Reset by each StartPlaybackOf and never cleared inside a step, so once set it cuts every
    /// remaining action and entry of that step.
    /// </summary>
    private bool skipRequested;
    /// <summary>
    /// Set by the click blocker's callback; cleared by RegisterFullscreenTaps just before the
    /// blocker is switched on, so a tap from an earlier entry cannot count.
    /// </summary>
    private bool confirmed;
    /// <summary>
    /// Set true just before a scroll starts and false in the scroll's completion callback;
    /// WaitForEndOfScrolling polls it.
    /// </summary>
    private bool scrolling;
    /// <summary>
    /// Handle of the running Play coroutine, or null when none runs; Play clears it itself at its
    /// end.
    /// </summary>
    private Coroutine playback;
    /// <summary>
    /// Entries whose hotspot and stored animation have already been carried out in the current
    /// Play. It compares by reference, and Play clears it at its start.
    /// </summary>
    private readonly HashSet<DialogueDefinition> carried = new HashSet<DialogueDefinition>();

    private void Awake()
    {
        // Only the last instance to wake is kept.
        singleton = this;
    }

    private void Start()
    {
        // Hidden at start so it takes no taps until an entry asks for confirmation.
        fullscreenClickBlocker.gameObject.SetActive(false);
    }

    /// <summary>
    /// The map shows: the splash goes and the garden ambience starts.
    /// </summary>
    public void HideSplash()
    {
        splash.SetActive(false);
        AudioPlayback.singleton?.PlayGardenAmbienceForeverLooping();
        // The map camera gets input back only when neither the board nor a menu is showing.
        AllowWorldInputIfFree();
    }

    public bool IsDialogCompleted()
    {
        return dialogCompleted;
    }

    /// <summary>
    /// True while a dialog shows.
    /// </summary>
    public bool IsWorldInputBlocked()
    {
        // Also true during the show and hide transitions, not only while fully visible.
        return dialogState != DialogState.Hidden;
    }

    public void StartPlaybackOf(TutorialStep step, float delay)
    {
        // The step is stored as current before anything plays, even for a step with no dialogs.
        PlayerDataManager.progressState.SetCurrentTutorialStep(step);
        if (playback != null)
        {
            // A step that starts while another still shows takes over: the old one goes at once.
            StopCoroutine(playback);
            genericDialog.gameObject.SetActive(false);
            compactDialog.gameObject.SetActive(false);
            // StopShowing releases the blocker, restores the sound snapshot and may give input
            // back. Since the old coroutine stops here, the entries of the old step not yet
            // reached never have their lasting effects carried out.
            StopShowing();
        }

        dialogCompleted = false;
        skipRequested = false;
        // A step missing from the table plays nothing: Play still waits the delay, marks the
        // dialog completed and notifies the Director.
        var dialogs = stepDialogs.TryGetValue(step, out var ids) ? ids : new DialogId[0];
        playback = StartCoroutine(Play(dialogs, delay));
    }

    /// <summary>
    /// The dialog's Skip button.
    /// </summary>
    public void SkipDialog()
    {
        skipRequested = true;
    }

    private IEnumerator Play(DialogId[] dialogs, float delay)
    {
        yield return new WaitForSeconds(delay);

        // Null until the first entry whose mode names a dialog; until then the dialog actions are
        // skipped by the null checks in Carry, while camera, animation and hotspot actions still
        // run.
        GenericDialogRunner runner = null;
        carried.Clear();
        int index = 0;
        // Both conditions are checked only between entries. If dontShowDialogue is set when the
        // step starts, nothing shows and every entry goes to the loop below instead.
        while (index < dialogs.Length && !skipRequested && !GameStateFlags.dontShowDialogue)
        {
            var definition = DialogueDefinitions.definitions[dialogs[index]];
            var wanted = RunnerFor(definition, runner);
            // Changing mode hides the current dialog before showing the other one. Example: a
            // CompactDialog entry after GenericDialog ones hides the generic dialog (back to
            // Hidden), then shows the compact one, which takes input away and changes the sound
            // snapshot again.
            if (wanted != runner && wanted != null)
            {
                if (runner != null)
                {
                    yield return Hide(runner);
                }
                runner = wanted;
                yield return Show(runner);
            }

            // A skip stops the entry before its next action; an action that is already waiting
            // finishes first, except the confirmation wait, which a skip also ends.
            foreach (var action in ActionsOf(definition))
            {
                if (skipRequested)
                {
                    break;
                }
                yield return Carry(action, definition, runner);
            }

            // A skipped entry keeps its index, so the entry cut short is handled again by the loop
            // below. Example: five entries, skip during index 2, and the loop below handles
            // indices 2, 3 and 4.
            if (!skipRequested)
            {
                index++;
            }
        }

        // What the skipped rest of the step leaves behind still happens, and the layout it
        // leaves in the dialog that shows is the one that dialog starts from next time.
        for (; index < dialogs.Length; index++)
        {
            // Entries that name the other dialog get only their lasting effects. Layout events of
            // the others go to the dialog that shows, all at once and with no wait for the runner.
            var definition = DialogueDefinitions.definitions[dialogs[index]];
            CarryLastingEffects(definition);
            if (runner != null && RunnerFor(definition, runner) == runner)
            {
                foreach (var layoutEvent in definition.layoutEvents)
                {
                    runner.HandleDialogLayoutEvent(layoutEvent);
                }
            }
        }

        if (runner != null)
        {
            // Every path out of the loops ends here, so a dialog shown by this step is hidden
            // before the step counts as done.
            yield return Hide(runner);
        }

        // Both are reset before the Director is told, so a new step started from that notice finds
        // no playback running and a completed dialog.
        playback = null;
        dialogCompleted = true;
        Director.singleton?.NotifyDirectorThatSomethingHasChanged();
    }

    /// <summary>
    /// The dialog an entry shows in; an entry of neither mode stays in the current one.
    /// </summary>
    private GenericDialogRunner RunnerFor(DialogueDefinition definition, GenericDialogRunner current)
    {
        // Example: a None entry after a CompactDialog entry stays in the compact dialog; a None
        // entry before any mode gives null.
        return definition.dialogMode == DialogMode.GenericDialog ? genericDialog
            : definition.dialogMode == DialogMode.CompactDialog ? compactDialog : current;
    }

    /// <summary>
    /// The actions of an entry, in the order they are carried out.
    /// </summary>
    private static IEnumerable<DialogAction> ActionsOf(DialogueDefinition definition)
    {
        // The order is fixed: characters, then their states, text, layout events, camera moves,
        // the stored animation and the hotspot, then the waits, so the confirmation wait always
        // comes last.
        if (definition.leftCharacter != DialogCharacterType.NoChange) yield return DialogAction.LeftCharacterType;
        if (definition.rightCharacter != DialogCharacterType.NoChange) yield return DialogAction.RightCharacterType;
        if (definition.leftCharacterState != DialogCharacterState.NoChange) yield return DialogAction.LeftCharacterState;
        if (definition.rightCharacterState != DialogCharacterState.NoChange) yield return DialogAction.RightCharacterState;
        // A null text adds no text action; needsTransition picks between the two ways the runner
        // is given the text.
        if (definition.text != null) yield return definition.needsTransition ? DialogAction.TextWithTransition : DialogAction.Text;
        if (definition.layoutEvents.Length > 0) yield return DialogAction.LayoutEvents;
        if (definition.moveToCameraTarget != CameraTargetName.None) yield return DialogAction.MoveTo;
        if (definition.scrollToCameraTarget != CameraTargetName.None) yield return DialogAction.ScrollTo;
        if (definition.zoomTarget != CameraZoomTarget.None) yield return DialogAction.ScaleTo;
        // A default tuple has a null object name, which is how an entry with no animation is told
        // apart.
        if (definition.triggerAnimation.Item1 != null) yield return DialogAction.TriggerAnimation;
        if (definition.activateHotspot != HotspotId.None) yield return DialogAction.ActivateHotspot;
        // Waiting for the end of scrolling without a scroll target would add nothing, so it yields
        // no action then.
        if (definition.waitForEndOfScrolling && definition.scrollToCameraTarget != CameraTargetName.None) yield return DialogAction.WaitForEndOfScrolling;
        if (definition.waitForConfirmation)
        {
            // The blocker is registered just before the wait so that the wait reacts only to a tap
            // made for this entry.
            yield return DialogAction.RegisterFullscreenTaps;
            yield return DialogAction.WaitForConfirmation;
        }
    }

    /// <summary>
    /// Most actions finish at once; only LayoutEvents, WaitForEndOfScrolling and
    /// WaitForConfirmation take frames.
    /// </summary>
    private IEnumerator Carry(DialogAction action, DialogueDefinition definition, GenericDialogRunner runner)
    {
        switch (action)
        {
            case DialogAction.LeftCharacterType:
                // With no dialog showing, the character and text actions do nothing.
                runner?.ChangeLeftCharacterIfNeeded(definition.leftCharacter);
                break;
            case DialogAction.RightCharacterType:
                runner?.ChangeRightCharacterIfNeeded(definition.rightCharacter);
                break;
            case DialogAction.LeftCharacterState:
                runner?.ChangeLeftCharacterState(definition.leftCharacterState);
                break;
            case DialogAction.RightCharacterState:
                runner?.ChangeRightCharacterState(definition.rightCharacterState);
                break;
            case DialogAction.Text:
                runner?.SetSpeechBubbleText(definition.text);
                break;
            case DialogAction.TextWithTransition:
                runner?.SetSpeechBubbleTextInAnimationEvent(definition.text);
                break;
            case DialogAction.LayoutEvents:
                if (runner != null)
                {
                    foreach (var layoutEvent in definition.layoutEvents)
                    {
                        runner.HandleDialogLayoutEvent(layoutEvent);
                    }
                    // Waits once after all of the entry's layout events are sent, not after each
                    // of them.
                    yield return WaitUntilReady(runner);
                }
                break;
            case DialogAction.MoveTo:
                // The move is started but not waited for; the next action follows in the same
                // frame.
                MapCamera.singleton.MoveToWorldPosition(UniversalPositionFinder.singleton.FindCameraTargetWithName(definition.moveToCameraTarget));
                break;
            case DialogAction.ScrollTo:
                scrolling = true;
                // The lambda clears the flag whenever the camera reports the scroll done, which
                // WaitForEndOfScrolling is polling for.
                MapCamera.singleton.ScrollToCameraTarget(definition.scrollToCameraTarget, () => scrolling = false);
                break;
            case DialogAction.ScaleTo:
                MapCamera.singleton.TweenZoomTo(definition.zoomTarget);
                break;
            case DialogAction.WaitForEndOfScrolling:
                // Polled once per frame; a skip does not end this wait.
                while (scrolling)
                {
                    yield return null;
                }
                break;
            case DialogAction.TriggerAnimation:
            case DialogAction.ActivateHotspot:
                // Both actions share one call that does both effects; the carried set makes the
                // second call a no-op. Example: an entry with an animation and a hotspot runs both
                // at its TriggerAnimation action, and its ActivateHotspot action then returns at
                // once.
                CarryLastingEffects(definition);
                break;
            case DialogAction.RegisterFullscreenTaps:
                confirmed = false;
                fullscreenClickBlocker.gameObject.SetActive(true);
                fullscreenClickBlocker.SetAction(() => confirmed = true);
                break;
            case DialogAction.WaitForConfirmation:
                // Ends on a tap or on skip; either way the blocker's action is removed and the
                // blocker is hidden.
                while (!confirmed && !skipRequested)
                {
                    yield return null;
                }
                fullscreenClickBlocker.SetAction(null);
                fullscreenClickBlocker.gameObject.SetActive(false);
                break;
        }
    }

    private static IEnumerator WaitUntilReady(IDialogueRunner runner)
    {
        // The first check comes a frame after the call that started the transition, never in the
        // same frame as that call.
        yield return null;
        while (!runner.ReadyForNextEvent())
        {
            yield return null;
        }
    }

    /// <summary>
    /// The hotspot an entry opens and the animation it stores, which outlast the dialog; once per
    /// entry in a step.
    /// </summary>
    private void CarryLastingEffects(DialogueDefinition definition)
    {
        // HashSet.Add returns false for an entry already in the set, so the effects run only once
        // per entry, whether they come from actions, the skipped rest or both.
        if (!carried.Add(definition))
        {
            return;
        }

        if (definition.triggerAnimation.Item1 != null)
        {
            PermanentAnimationController.singleton.PlayTriggerAnimation(definition.triggerAnimation);
        }

        var hotspot = definition.activateHotspot;
        // A hotspot is activated only if it is not already visible and has not been completed.
        if (hotspot != HotspotId.None && !HotspotController.singleton.IsHotspotVisible(hotspot)
            && !HotspotController.singleton.CheckIfHotspotHasBeenCompleted(hotspot))
        {
            HotspotController.singleton.TryToActivateHotspot(hotspot);
        }
    }

    private IEnumerator Show(GenericDialogRunner runner)
    {
        if (!runner.gameObject.activeSelf)
        {
            runner.gameObject.SetActive(true);
            // The runner sets itself up in its Start, on the next frame.
            yield return null;
        }

        // Only on the way from Hidden are the dialog sound snapshot and the camera's input block
        // applied; a mode switch passes through Hidden, so they are applied again then.
        if (dialogState == DialogState.Hidden)
        {
            AudioPlayback.singleton?.GoToDialogueSnapshot();
            MapCamera.singleton?.DisableInput();
        }
        dialogState = DialogState.TransitionIn;
        runner.ShowDialog();
        // The state becomes Visible only after the runner reports that it is ready.
        yield return WaitUntilReady(runner);
        dialogState = DialogState.Visible;
    }

    private IEnumerator Hide(GenericDialogRunner runner)
    {
        dialogState = DialogState.TransitionOut;
        runner.HideDialog();
        yield return WaitUntilReady(runner);
        // The runner is switched off only after its hide transition has finished.
        runner.gameObject.SetActive(false);
        StopShowing();
    }

    private void StopShowing()
    {
        // Also called directly when a new step takes over, so it clears the blocker on its own
        // rather than relying on the confirmation wait.
        fullscreenClickBlocker.SetAction(null);
        fullscreenClickBlocker.gameObject.SetActive(false);
        // The sound snapshot changes only if a dialog was showing; the board's snapshot wins when
        // the board is visible.
        if (dialogState != DialogState.Hidden)
        {
            if (BoardShown())
            {
                AudioPlayback.singleton?.GoToMergeBoardSnapshot();
            }
            else
            {
                AudioPlayback.singleton?.GoBackFromDialogueSnapshot();
            }
        }
        dialogState = DialogState.Hidden;
        // Input is handed back only through the check below, so an open board or menu keeps the
        // map camera locked.
        AllowWorldInputIfFree();
    }

    private static bool BoardShown()
    {
        // Counts as not shown while no board controller exists.
        return UnityBoardController.singleton != null && UnityBoardController.singleton.BoardIsVisible();
    }

    private static void AllowWorldInputIfFree()
    {
        // Counts as closed while no menu controller exists.
        bool menuOpen = MenuController.singleton != null && MenuController.singleton.IsMenuOpen();
        if (!BoardShown() && !menuOpen)
        {
            MapCamera.singleton?.AllowInput();
        }
    }
}
