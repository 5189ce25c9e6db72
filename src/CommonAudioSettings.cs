/// <summary>
/// Names of mixer snapshots and fade times in seconds that AudioPlayback uses for its transitions;
/// each name must match a snapshot on its mixer.
/// </summary>
public static class CommonAudioSettings
{
    public static readonly string mergeScreenSnapshot = "MergeScreen";
    public static readonly string mapScreenSnapshot = "MapScreen";
    public static readonly string mapDialogueSnapshot = "MapDialogue";
    public static readonly string silenceSoundsSnapshot = "SilenceSounds";

    public static readonly float mergeBoardTransitionTime = 0.5f;
    public static readonly float dialogueTransitionTime = 0.5f;
    public static readonly float instantTransitionTime = 0f;
}
