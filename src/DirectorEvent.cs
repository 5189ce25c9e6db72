using System;

/// <summary>
/// One scripted step within a group. Only state changes after construction.
/// </summary>
public class DirectorEvent
{
    public readonly Func<MergeBoard, bool> shouldEventStartCheck;
    public readonly Func<MergeBoard, bool> shouldEventEndCheck;
    public readonly Action<MergeBoard> actionToDoAfterStart;
    public readonly Action actionToDoAfterEnd;
    public readonly float delayBeforeEventStarts;
    public readonly float delayBeforeEventEnds;
    public readonly bool requiresConstantEndChecks;
    public readonly bool completionEndsWholeGroup;
    public readonly bool repeatable;
    /// <summary>
    /// Set by Director only; starts as NotRunning, the enum default.
    /// </summary>
    public DirectorEventState state;

    /// <param name="eventStartDelay">make this minimum of 0.1f if wish to have a delay before start</param>
    /// <param name="eventEndDelay">make this minimum of 0.1f if wish to have a delay before end</param>
    /// <param name="constantEndChecks">whether to check every update cycle if end check is met</param>
    /// <param name="endsGroup">Will single event end the current group</param>
    public DirectorEvent(bool endsGroup, Func<MergeBoard, bool> startCheck, Func<MergeBoard, bool> endCheck, Action<MergeBoard> startAction, Action endAction,
        float eventStartDelay = 0f, float eventEndDelay = 0f, bool constantEndChecks = false, bool repeatable = false)
    {
        completionEndsWholeGroup = endsGroup;
        shouldEventStartCheck = startCheck;
        shouldEventEndCheck = endCheck;
        actionToDoAfterStart = startAction;
        actionToDoAfterEnd = endAction;
        delayBeforeEventStarts = eventStartDelay;
        delayBeforeEventEnds = eventEndDelay;
        requiresConstantEndChecks = constantEndChecks;
        this.repeatable = repeatable;
    }
}
