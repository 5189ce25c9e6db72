/*
 * Keeps per-player statistics that are saved as JSON: when the game was first started, when it was
 * last opened, and which item types the player has seen. A new instance sets both times to now.
 * After JSON loading, the OnDeserialized hook updates the last-open time, so loading a save counts
 * as opening the game. PrettyPrint combines the times, as numbers and ISO 8601 text, with a seen
 * flag for every item type.
 */
using System;
using System.Text;
using Newtonsoft.Json;

public class Statistics
{
  private static readonly int currentSaveFormat = 1;

  [JsonProperty]
  private long firstGameStartTimestampInUnixMilliseconds;
  [JsonProperty]
  private long lastGameOpenTimestampInUnixMilliseconds;
  [JsonProperty]
  private int saveFormat = currentSaveFormat;
  
  [JsonProperty]
  private System.Collections.Generic.Dictionary<ItemType, int> hasPlayerSeenItem = new System.Collections.Generic.Dictionary<ItemType, int>();

  public Statistics()
  {
    // Both times start equal, so a fresh profile reports its first start as its last open.
    firstGameStartTimestampInUnixMilliseconds = Timer.GetCurrentTimeInUnixMilliseconds();
    lastGameOpenTimestampInUnixMilliseconds = firstGameStartTimestampInUnixMilliseconds;
  }

  /// <summary>
  /// Newtonsoft.Json calls methods marked with this attribute once it has filled the object from
  /// the save.
  /// </summary>
  [System.Runtime.Serialization.OnDeserialized]
  internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
  {
    // This code is called immediately after deserialization is done.
    UpdateLastGameOpenTime();
  }

  public long GetFirstGameStartTime()
  {
    return firstGameStartTimestampInUnixMilliseconds;
  }

  public long GetLastGameOpenTime()
  {
    return lastGameOpenTimestampInUnixMilliseconds;
  }

  public void UpdateLastGameOpenTime()
  {
    lastGameOpenTimestampInUnixMilliseconds = Timer.GetCurrentTimeInUnixMilliseconds();
  }

  public void ResetLastGameOpenTimeToStart()
  {
    // Makes the last-open time equal the first start again, as in a fresh profile.
    lastGameOpenTimestampInUnixMilliseconds = firstGameStartTimestampInUnixMilliseconds;
  }

  public bool HasSeen(ItemType itemType)
  {
    return hasPlayerSeenItem.ContainsKey(itemType);
  }

  public void MarkAsSeen(ItemType itemType)
  {
    // Dictionary.Add throws on a duplicate key, so this check makes repeated marks harmless.
    if (HasSeen(itemType) == false)
    {
      hasPlayerSeenItem.Add(itemType, 1);
    }
    
  }

  private string GetSeenItemsAsText()
  {
    var seenItemsAsText = new StringBuilder();
    // Lists every ItemType value with True or False, not only the seen ones.
    foreach (ItemType itemType in System.Enum.GetValues(typeof(ItemType)))
    {
      seenItemsAsText.AppendLine($"{itemType} - {HasSeen(itemType)}");
    }

    return seenItemsAsText.ToString();
  }

  public string PrettyPrint()
  {
    var firstGameStartTime = $"first Game Start Times: {firstGameStartTimestampInUnixMilliseconds} - {TimeHelper.LongIso8601FromUnixMilliseconds(firstGameStartTimestampInUnixMilliseconds)}";
    var lastGameOpenTime = $"Last Game Open Time: {lastGameOpenTimestampInUnixMilliseconds} - {TimeHelper.LongIso8601FromUnixMilliseconds(lastGameOpenTimestampInUnixMilliseconds)}";
    return $"Save format: {saveFormat} {Environment.NewLine} " +
           $"{firstGameStartTime}{Environment.NewLine} " +
           $"{lastGameOpenTime}{Environment.NewLine} " +
           $"{Environment.NewLine}" +
           $" Seen items: {GetSeenItemsAsText()}";
  }
}
