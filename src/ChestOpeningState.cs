/// <summary>
/// Tracks a chest's opening state; internal, so usable only within its assembly.
/// </summary>
internal enum ChestOpeningState
{
    Default,
    Opening,
    CanBeOpened,
    CanNotBeOpened
}
