/// <summary>
/// Lifecycle of a director event group, mirroring DirectorEventState member for member, values 0 to
/// 4.
/// </summary>
public enum DirectorGroupState
{
    NotRunning,
    WaitingForStart,
    Running,
    WaitingForEnd,
    Ended
}
