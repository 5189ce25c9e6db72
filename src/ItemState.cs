/*
 * One item state, active or inactive, with a duration and a spawn quantity.
 */
using System;

[Serializable]
public class ItemState 
{
  public ItemStateType itemStateType;
  public int stateDuration;
  public int spawnQuantity;

  public enum ItemStateType
  {
    Active,
    Inactive
  }
}
