using TMPro;
using UnityEngine;

/// <summary>
/// Shows the player's level, derived from experience through the level map, in a text field.
/// </summary>
public class PlayerManager : MonoBehaviour
{
  public XpToLevelMapScriptableObject xpToLevelMap;
  public TextMeshProUGUI playerLevelText;
  
  private int _experience;
  public int experience
  {
    get
    {
      return _experience;
    }
    set
    {
      _experience = value;
      // Every assignment refreshes the label, so playerLevelText must be assigned before
      // experience is first set.
      playerLevelText.text = GetLevelWithXp(experience).ToString();
    }
  }

  private void Start()
  {
    
  }

  private void Update()
  {
    
  }

  /// <summary>
  /// Returns the level of the last entry whose xpNeeded xp has reached, or -1 if none; with
  /// entries 0 and 100, xp 100 gives the second level.
  /// </summary>
  private int GetLevelWithXp(int xp)
  {
    var levelToReturn = -1;
    for (var x = 0; x < xpToLevelMap.playerLevels.Length; x++)
    {
      if (xp >= xpToLevelMap.playerLevels[x].xpNeeded)
      {
        levelToReturn = xpToLevelMap.playerLevels[x].playerLevel;
      }
    }

    return levelToReturn;
  }
}
