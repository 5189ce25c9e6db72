/// <summary>
/// Kinds of step a dialog sequence can run, covering characters, text, waits, movement, animation
/// and hotspots.
/// </summary>
public enum DialogAction
{
    LeftCharacterType,
    RightCharacterType,
    LayoutEvents,
    LeftCharacterState,
    RightCharacterState,
    Text,
    TextWithTransition,
    WaitForConfirmation,
    ScrollTo,
    MoveTo,
    ScaleTo,
    WaitForEndOfScrolling,
    RegisterFullscreenTaps,
    TriggerAnimation,
    ActivateHotspot
}
