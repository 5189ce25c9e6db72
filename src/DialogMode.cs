/// <summary>
/// Dialog layout choice; None is -1, GenericDialog 0, CompactDialog 1.
/// </summary>
public enum DialogMode
{
    None = -1,
    GenericDialog,
    CompactDialog
}
