/// <summary>
/// Dialog visibility lifecycle; None is -1, so TransitionIn starts at 0.
/// </summary>
public enum DialogState
{
    None = -1,
    TransitionIn,
    Visible,
    TransitionOut,
    Hidden
}
