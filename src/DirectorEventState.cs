/// <summary>
/// Lifecycle of a single director event, from not started to ended.
/// </summary>
public enum DirectorEventState
{
    NotRunning,
    WaitingForStart,
    Running,
    WaitingForEnd,
    Ended
}
