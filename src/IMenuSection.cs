/// <summary>
/// Contract for a showable, hideable menu with a tag, state and negative-action handling.
/// </summary>
public interface IMenuSection
{
    void ShowMenu(bool showImmediately);
    void HideMenu(bool hideImmediately);
    string GetMenuTag();
    void SetMenuState(IMenuState state);
    IMenuState GetMenuState();
    void NegativeActionDone();
}
