/// <summary>
/// Ways to change debris: add or remove it, instantly or animated, or only animate.
/// </summary>
public enum DebrisAction
{
    None,
    RemoveFast,
    RemoveWithAnimation,
    AddFast,
    AddWithAnimation,
    PlayAnimation
}
