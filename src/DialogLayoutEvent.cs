/// <summary>
/// Layout changes of the dialog view. GenericDialogRunner sends each member's name as the animation
/// event, so the names must match the dialog's state machine.
/// </summary>
public enum DialogLayoutEvent
{
    LeftCharacterAppear,
    LeftCharacterAppearListening,
    LeftCharacterAppearSpeaking,
    LeftCharacterDisappear,
    LeftCharacterListening,
    LeftCharacterSpeaking,
    RightCharacterAppear,
    RightCharacterAppearListening,
    RightCharacterAppearSpeaking,
    RightCharacterDisappear,
    RightCharacterListening,
    RightCharacterSpeaking,
    SpeechBubbleAppearLeft,
    SpeechBubbleAppearRight,
    SpeechBubbleDisappearLeft,
    SpeechBubbleDisappearRight,
    SpeechBubbleNext
}
