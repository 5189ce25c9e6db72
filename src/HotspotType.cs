/// <summary>
/// Kinds of task spot; Undefined, value 0, marks an unset kind.
/// </summary>
public enum HotspotType
{
    Undefined,
    MergeGoal,
    MergeGrid,
    UnlockArea,
    EndOfContent
}
