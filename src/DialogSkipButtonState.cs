/// <summary>
/// How the dialog skip button shows: normal, enlarged or hidden.
/// </summary>
public enum DialogSkipButtonState
{
    Visible,
    Large,
    Hidden
}
