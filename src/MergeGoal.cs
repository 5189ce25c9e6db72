using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A hotspot goal; items in mergeGoalItems must all be collected.
/// </summary>
public class MergeGoal : MonoBehaviour
{
  public HotspotId id;
  public HotspotMarker hotspotMarker;
  public DebrisDefinition debrisDefinition;

  [Header("PreRequirement Goals")]
  public List<MergeGoal> preRequirementMergeGoals;

  // You must collect every item in this list to satisfy this MergeGoal.
  [Header("Items Needed To Complete")]
  public MergeGoalRequirementItem[] mergeGoalItems;
}
