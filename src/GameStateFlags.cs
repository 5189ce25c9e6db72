/// <summary>
/// Global switches read at run time; they are not saved.
/// </summary>
public static class GameStateFlags
{
  //------------------------------------------------------------------------
  // Debug.
  //------------------------------------------------------------------------
  // This is for debugging purposes (no save games).
  // It disables all tutorials and reloads to main game state.
  // Boost is unchangeable (UI is hidden, no on-off button).
  // Default time UI is visible.
  // All functional debug buttons are visible.
  // use as public static bool.
  
  public static bool debugMode { get; set; } = false;
  
  public static bool debugButtonVisible { get; set; } = true;

  /// <summary>
  /// When true, merges also spawn experience.
  /// </summary>
  public static bool spawnExperienceOnMerge { get; set; } = true;
  
  /// <summary>
  /// When true, a merge goal completes without its popup.
  /// </summary>
  public static bool completeMergeGoalWithoutOpeningPopup { get; set; } = false;
  
  //------------------------------------------------------------------------
  // Tutorial.
  //------------------------------------------------------------------------

  public static bool dontShowDialogue { get; set; } = false;
}
