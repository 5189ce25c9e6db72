// The Mansion scene's dialogs: the splash, the generic dialog with a character on each side, the
// compact dialog, and the full-screen blocker that takes the taps that move a dialog on.
using Spine.Unity;
using UnityEngine;

public static partial class MansionScene
{
    /// <summary>
    /// Only the splash is given text here. Both dialogs come from the same Dialog builder and
    /// differ only in height.
    /// </summary>
    private static void BuildDialogs(DialogueRunner dialogueRunner)
    {
        var canvas = Scenes.Canvas("DialogCanvas");
        dialogueRunner.splash = Scenes.Text("Splash", canvas.transform, 540, 960, "Loading...").gameObject;
        // Under the dialogs, so their skip buttons stay within reach.
        dialogueRunner.fullscreenClickBlocker = Scenes.FullScreen(Scenes.Ui("DialogClickBlocker", canvas.transform, 540, 960, typeof(ClickBlocker))).GetComponent<ClickBlocker>();
        // The generic dialog stands at y 560 and the compact one at 300. Every part of a dialog is
        // placed relative to that y.
        dialogueRunner.genericDialog = Dialog("GenericDialog", canvas.transform, 560, dialogueRunner);
        dialogueRunner.compactDialog = Dialog("CompactDialog", canvas.transform, 300, dialogueRunner);
    }

    private static GenericDialogRunner Dialog(string name, Transform parent, float y, DialogueRunner dialogueRunner)
    {
        // Every dialog part is made a child of root, so the single SetActive(false) at the end
        // hides the whole dialog.
        var root = Scenes.Ui(name, parent, 540, y, typeof(GenericDialogSlotsAndBones), typeof(GenericDialogRunner));
        var slots = root.GetComponent<GenericDialogSlotsAndBones>();
        slots.leftCharacterSlot = "LeftCharacter";
        slots.rightCharacterSlot = "RightCharacter";

        var runner = root.GetComponent<GenericDialogRunner>();
        runner.genericDialogSlotsAndBones = slots;
        // Back and front are two separate animation runners on the same Dialog skeleton. The front
        // one's SkeletonGraphic is the one the characters follow.
        runner.dialogueAnimationRunnerBack = Scenes.Animate(Scenes.Ui("DialogBack", root.transform, 540, y), "Dialog");
        runner.dialogueAnimationRunnerFront = Scenes.Animate(Scenes.Ui("DialogFront", root.transform, 540, y), "Dialog");
        var front = runner.dialogueAnimationRunnerFront.GetComponent<SkeletonGraphic>();
        runner.maddieDialogueCharacter = Character("Maddie", root.transform, y, front);
        runner.grandmaDialogueCharacter = Character("Grandma", root.transform, y, front);
        runner.roddyDialogueCharacter = Character("Roddy", root.transform, y, front);
        // The offsets from y are: names 200 above, bubble 120 above, skip button 260 above. For
        // the compact dialog at 300, that puts the names at 500, the bubble at 420 and the skip
        // button at 560.
        runner.leftSideNameText = Scenes.Text("LeftName", root.transform, 240, y + 200);
        runner.rightSideNameText = Scenes.Text("RightName", root.transform, 840, y + 200);
        runner.bubbleText = Scenes.Text("BubbleText", root.transform, 540, y + 120);
        var skip = Scenes.TapButton("SkipButton", root.transform, 980, y + 260, dialogueRunner, nameof(DialogueRunner.SkipDialog));
        runner.skipText = Scenes.Text("SkipText", skip.transform, 980, y + 260);
        root.SetActive(false);
        return runner;
    }

    /// <summary>
    /// Each character gets its own DialogueCharacter animation and a BoneFollowerGraphic bound to
    /// the dialog's front SkeletonGraphic, so it moves with that skeleton.
    /// </summary>
    private static DialogueCharacter Character(string name, Transform parent, float y, SkeletonGraphic dialog)
    {
        var go = Scenes.Ui(name, parent, 540, y);
        var character = go.AddComponent<DialogueCharacter>();
        character.animationRunner = Scenes.Animate(go, "DialogueCharacter");
        go.AddComponent<BoneFollowerGraphic>().skeletonGraphic = dialog;
        return character;
    }
}
