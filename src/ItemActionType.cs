/// <summary>
/// Timed item actions: decaying, filling activation or spawn storage, and bubble death.
/// </summary>
public enum ItemActionType
{
    Decay,
    ActivationStorageFill,
    SpawnStorageFill,
    BubbleDies
}
