/// <summary>
/// Holds no data; a negative action always returns to the previous menu.
/// </summary>
public class EndOfContentPopupMenuState : IMenuState
{
    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
