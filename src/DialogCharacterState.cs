/// <summary>
/// Character expressions; NoChange is -1, so Default starts at 0.
/// </summary>
public enum DialogCharacterState
{
    NoChange = -1,
    Default,
    Worried,
    Surprised,
    Frustrated,
    Thinking
}
