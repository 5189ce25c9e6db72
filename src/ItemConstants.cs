/// <summary>
/// Shared item limits; MaxItemLevels is a compile-time constant of 30, baked into callers.
/// </summary>
internal static class ItemConstants
{
    public const int MaxItemLevels = 30;
}
