/// <summary>
/// Menu state deciding whether a negative action returns to the previous menu.
/// </summary>
public interface IMenuState
{
    bool ReturnToPreviousMenuOnNegative();
}
