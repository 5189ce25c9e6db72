/// <summary>
/// Contract for running a dialog: show or hide it, report readiness for the next event, handle
/// layout events, change characters and expressions, and set speech text directly or from an
/// animation event.
/// </summary>
public interface IDialogueRunner
{
    void ShowDialog();
    void HideDialog();
    bool ReadyForNextEvent();
    void HandleDialogLayoutEvent(DialogLayoutEvent handleEvent);
    void ChangeLeftCharacterIfNeeded(DialogCharacterType wantedCharacter);
    void ChangeRightCharacterIfNeeded(DialogCharacterType wantedCharacter);
    void ChangeLeftCharacterState(DialogCharacterState state);
    void ChangeRightCharacterState(DialogCharacterState state);
    void SetSpeechBubbleText(string text);
    void SetSpeechBubbleTextInAnimationEvent(string text);
}
