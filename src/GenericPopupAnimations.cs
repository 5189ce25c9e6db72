/// <summary>
/// Event, state and Spine animation names of the generic popup frame: Appear and Disappear animate,
/// Show and Hide jump straight to the end pose.
/// </summary>
public static class GenericPopupAnimations
{
    public static readonly string appearAnimationName = "Appear";
    public static readonly string disappearAnimationName = "Disappear";
    public static readonly string showAnimationName = "Show";
    public static readonly string hideAnimationName = "Hide";
}
