using System;

/// <summary>
/// A set of events that starts on a board check and ends once every event has ended, by its end
/// check, or when one event ends the whole group.
/// </summary>
public class DirectorEventGroup
{
    public readonly Func<MergeBoard, bool> shouldGroupStartCheck;
    public readonly Func<MergeBoard, bool> shouldGroupEndCheck;
    public readonly Func<MergeBoard, bool> shouldRemove;
    public readonly float startDelay;
    public readonly float endDelay;
    public readonly bool requiresConstantEndChecks;
    /// <summary>
    /// Shared with the caller through params; an empty array never ends the group through its
    /// events.
    /// </summary>
    public readonly DirectorEvent[] directorEvents;
    /// <summary>
    /// Set by Director only; starts as NotRunning.
    /// </summary>
    public DirectorGroupState state;

    //Overload for group that are not removed
    public DirectorEventGroup(Func<MergeBoard, bool> startCheck, Func<MergeBoard, bool> endCheck,
        float groupStartDelay = 0f, float groupEndDelay = 0f, params DirectorEvent[] events) : this
        (startCheck, endCheck, null, groupStartDelay, groupEndDelay, false, events)
    {}

    /// <param name="constantEndChecks">whether to check every update cycle if end check is met</param>
    /// <param name="groupStartDelay">make this minimum of 0.1f if wish to have a delay before event starts</param>
    /// <param name="groupEndDelay">make this minimum of 0.1f if wish to have a delay before event ends</param>
    public DirectorEventGroup(Func<MergeBoard, bool> startCheck, Func<MergeBoard, bool> endCheck, Func<MergeBoard, bool> removeCheck,
        float groupStartDelay, float groupEndDelay, bool constantEndChecks, params DirectorEvent[] directorEvents)
    {
        shouldGroupStartCheck = startCheck;
        shouldGroupEndCheck = endCheck;
        shouldRemove = removeCheck;
        startDelay = groupStartDelay;
        endDelay = groupEndDelay;
        requiresConstantEndChecks = constantEndChecks;
        this.directorEvents = directorEvents;
    }
}
