/// <summary>
/// Holds the tag strings that menu sections return from GetMenuTag and that MenuController passes
/// to FindMenuWithTag to find the section for each request.
/// </summary>
public static class MenuTags
{
    public static readonly string demoMenuTag = "demoMenu";
    public static readonly string genericPopupMenuTag = "genericPopupMenu";
    public static readonly string mergeGoalsPopupMenuTag = "mergeGoalsPopupMenu";
    public static readonly string playerLevelPopupMenuTag = "playerLevelPopupMenu";
    public static readonly string itemInfoPopupMenuTag = "itemInfoPopupMenu";
    public static readonly string notEnoughSomethingPopupMenuTag = "notEnoughSomethingPopupMenu";
    public static readonly string lockedAreaPopupMenuTag = "lockedAreaPopupMenu";
    public static readonly string endOfContentPopupMenuTag = "endOfContentPopupMenu";
    public static readonly string settingsPopupMenuTag = "settingsPopupMenu";
}
