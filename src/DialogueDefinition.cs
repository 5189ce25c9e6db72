/*
 * One step of a dialog, as DialogueDefinitions lists them. A field left at its default changes
 * nothing: NoChange characters and states, None mode, camera targets and hotspot, null text, no
 * layout events, and an empty trigger animation.
 */
public class DialogueDefinition
{
    public DialogMode dialogMode = DialogMode.None;
    public DialogCharacterType leftCharacter = DialogCharacterType.NoChange;
    public DialogCharacterState leftCharacterState = DialogCharacterState.NoChange;
    public DialogCharacterType rightCharacter = DialogCharacterType.NoChange;
    public DialogCharacterState rightCharacterState = DialogCharacterState.NoChange;
    public DialogLayoutEvent[] layoutEvents = new DialogLayoutEvent[0];
    public string text;
    public bool waitForConfirmation;
    public bool needsTransition;
    public bool waitForEndOfScrolling;
    public CameraTargetName moveToCameraTarget = CameraTargetName.None;
    public CameraTargetName scrollToCameraTarget = CameraTargetName.None;
    public CameraZoomTarget zoomTarget = CameraZoomTarget.None;
    public HotspotId activateHotspot = HotspotId.None;

    /// <summary>
    /// (object name, track, event, state to store), as PermanentAnimationController plays it.
    /// </summary>
    public (string, string, string, string) triggerAnimation;
}
