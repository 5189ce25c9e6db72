/*
 * Maps experience thresholds to player levels, each with an area to unlock.
 */
using System;
using UnityEngine;

[Serializable]
public class XpToLevelMap
{
  public int playerLevel;
  public int xpNeeded;
  public AreaId areaToUnlock;
}

[CreateAssetMenu(menuName = "MergeMansion/PlayerData/XpToLevelMap")]
public class XpToLevelMapScriptableObject : ScriptableObject
{
  /// <summary>
  /// An asset that lists these entries as the level table.
  /// </summary>
  public XpToLevelMap[] playerLevels;
}
