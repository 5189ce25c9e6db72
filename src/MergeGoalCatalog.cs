/*
 * Asset holding the list of merge goals.
 */
using Newtonsoft.Json;
using UnityEngine;

[CreateAssetMenu(menuName = "MergeMansion/MergeGoalData/MergeGoalCatalog")]
public class MergeGoalCatalog : ScriptableObject
{
  public MergeGoal[] mergeGoals;

}
