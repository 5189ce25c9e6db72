/*
 * Holds the saved story progress and serializes it through Newtonsoft.Json, which writes the
 * private fields marked JsonProperty. It records completed director event groups, the tutorial
 * step, player level, whether items can be sold, visible and completed hotspots, the last
 * animation per object and track, and discovered item types. Each piece has its own getter and
 * setter. PrettyPrint builds a readable summary for display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

public class ProgressState
{
  private static readonly int currentSaveFormat = 1;
  /// <summary>
  /// Separates the object name from the track name inside one animation key; names that contain
  /// this character break the split when the key is read back.
  /// </summary>
  private static readonly char animationSplitChar = '\t'; // Tab.
  /// <summary>
  /// Completed and incomplete marks used by PrettyPrint, for hotspots as well as tasks.
  /// </summary>
  private static readonly char completedTaskChar = '+';
  private static readonly char incompleteTaskChar = '-';

  [JsonProperty]
  private int saveFormat = currentSaveFormat;
  [JsonProperty]
  private List<DCGroupId> eventGroupsCompleted = new List<DCGroupId>();
  [JsonProperty]
  private TutorialStep tutorialStep;
  [JsonProperty]
  private int playerLevel = 1;
  [JsonProperty]
  private bool canSellItems = false;
  [JsonProperty]
  private Dictionary<HotspotId, int> visibleHotspots = new Dictionary<HotspotId, int>();
  [JsonProperty]
  private Dictionary<HotspotId, int> completedHotspots = new Dictionary<HotspotId, int>();
  [JsonProperty]
  private Dictionary<string, string> storedAnimationStates = new Dictionary<string, string>();

  [JsonProperty]
  private Dictionary<ItemType, int> discoveredItemTypes = new Dictionary<ItemType, int>();
  
  public List<DCGroupId> GetAllCompletedDirectorEventGroups()
  {
    return eventGroupsCompleted;
  }

  public bool CheckIfDirectorEventGroupIsCompleted(DCGroupId groupId)
  {
    // BinarySearch is only correct on a sorted list, which SetDirectorEventGroupCompleted keeps by
    // sorting after each add.
    return eventGroupsCompleted.BinarySearch(groupId) > -1;
  }

  public void SetDirectorEventGroupCompleted(DCGroupId groupId)
  {
    // Don't add group if it's already added.
    if (CheckIfDirectorEventGroupIsCompleted(groupId)) { return; }

    eventGroupsCompleted.Add(groupId);
    // Sorting after the add keeps the order that BinarySearch needs.
    eventGroupsCompleted.Sort();
  }

  public void SetCurrentTutorialStep(TutorialStep currentTutorialStep)
  {
    tutorialStep = currentTutorialStep;
  }

  public TutorialStep GetCurrentTutorialStep()
  {
    return tutorialStep;
  }

  public void SetCurrentPlayerLevel(int playerLevel)
  {
    this.playerLevel = playerLevel;
  }

  public int GetCurrentPlayerLevel()
  {
    return playerLevel;
  }

  public void SetCanSellItems(bool canSellItems)
  {
    this.canSellItems = canSellItems;
  }

  public bool GetCanSellItems()
  {
    return canSellItems;
  }

  
  /// <summary>
  /// The stored dictionary itself is returned, so changes made by the caller change the saved
  /// state.
  /// </summary>
  public Dictionary<HotspotId, int> GetVisibleHotspots()
  {
    // Note: Doesn't remove from the list.
    return visibleHotspots;
  }

  public Dictionary<HotspotId, int> GetCompletedHotspots()
  {
    // Note: Doesn't remove from the list.
    return completedHotspots;
  }

  public List<(string gameObjectName, string animationTrackName, string animationName)> GetStoredAnimationStates()
  {
    var animationStates = new List<(string gameObjectName, string animationTrackName, string animationName)>();
    foreach (var animationState in storedAnimationStates)
    {
      // A key built as "door", tab, "open" splits into the name "door" and the track "open"; any
      // other number of parts is logged and skipped.
      var keys = animationState.Key.Split(animationSplitChar);
      if (keys.Length != 2)
      {
        CLog.Error($"This should NOT happen!");
        continue;
      }
      animationStates.Add((keys[0], keys[1], animationState.Value));
    }

    return animationStates;
  }

  public void UpdateStoredAnimationState(string gameObjectName, string animationTrackName, string animationName)
  {
    // Joins the two names into one key, so each object and track pair keeps only its latest
    // animation name.
    var animationId = $"{gameObjectName}{animationSplitChar}{animationTrackName}";
    storedAnimationStates[animationId] = animationName;
  }

  public void SetItemDiscovered(ItemType itemType)
  {
    // Only the presence of the key matters; the value 1 is just a marker, and repeated calls
    // change nothing.
    discoveredItemTypes[itemType] = 1;
  }

  public bool HasItemBeenDiscovered(ItemType itemType)
  {
    return discoveredItemTypes.ContainsKey(itemType);
  }

  public string PrettyPrint()
  {
    StringBuilder doneString = new StringBuilder();
    doneString.AppendLine();
    // Walks every DCGroupId value, not only the completed ones, and marks each with '+' or '-'.
    foreach (DCGroupId task in Enum.GetValues(typeof(DCGroupId)))
    {
      char doneChar = eventGroupsCompleted.Contains(task) ? completedTaskChar : incompleteTaskChar;
      doneString.AppendLine($"{doneChar} {task}");
    }

    StringBuilder visibleHotspotString = new StringBuilder();
    visibleHotspotString.AppendLine();
    StringBuilder completedHotspotString = new StringBuilder();
    completedHotspotString.AppendLine();
    // One pass over every HotspotId fills both the visible and the completed lists.
    foreach (HotspotId hotspot in Enum.GetValues(typeof(HotspotId)))
    {
      char visibleChar = visibleHotspots.ContainsKey(hotspot) ? completedTaskChar : incompleteTaskChar;
      visibleHotspotString.AppendLine($"{visibleChar} {hotspot}");

      char completedChar = completedHotspots.ContainsKey(hotspot) ? completedTaskChar : incompleteTaskChar;
      completedHotspotString.AppendLine($"{completedChar} {hotspot}");
    }


    // The bold tags are rich-text markup for the text field that shows this string.
    return $"Save format: {saveFormat} " +
           $"{Environment.NewLine}Tutorial state: {tutorialStep} " +
           $"{Environment.NewLine}<b>Tasks:</b> {doneString} " +
           $"{Environment.NewLine}<b>Visible hotspots:</b> {visibleHotspotString} " +
           $"{Environment.NewLine}<b>Completed hotspots:</b> {completedHotspotString}";
  }
}
