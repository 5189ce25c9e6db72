/// <summary>
/// Whether an item draws in normal order or above other board items.
/// </summary>
public enum BoardDrawOrder
{
    Normal,
    DrawOver
}
