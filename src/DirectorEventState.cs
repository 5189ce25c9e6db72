/// <summary>
/// Lifecycle of a single director event, from not started to ended.
/// </summary>
public enum DirectorEventState
{
    NotStarted,
    WaitingForStart,
    Running,
    WaitingForEnd,
    Ended
}
