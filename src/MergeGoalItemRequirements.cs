/*
 * Holds the list of items a goal needs; the constructor stores the given list reference.
 */
using System.Collections.Generic;

[System.Serializable]
public class MergeGoalItemRequirements
{
  public List<MergeGoalRequirementItem> allRequiredItems;
  public MergeGoalItemRequirements(List<MergeGoalRequirementItem> allRequiredItems)
  {
    this.allRequiredItems = allRequiredItems;
  }
}
