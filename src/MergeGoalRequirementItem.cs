/*
 * Serializable requirement giving an item type, the level it must have and how many are needed.
 */
using System;

[Serializable]
public class MergeGoalRequirementItem
{
  public ItemType itemType;
  public int itemLevel;
  public int quantity;

  public MergeGoalRequirementItem(ItemType itemType, int itemLevel, int quantity)
  {
    this.itemType = itemType;
    this.itemLevel = itemLevel;
    this.quantity = quantity;
  }
}
