/*
 * Describes an item as an asset: its type, prefab, movement and merge flags, spawn style and
 * states, plus one block of settings per level. Each level block holds the storage limit and the
 * merge, activation, spawn and decay behaviours, which refer to ByProduct entries.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using XNode;

[Serializable]
public class ByProduct
{
  public Item byProductItem;
  public int byProductItemLevel;
  /// <summary>
  /// The inspector keeps the chance between 0 and 1.
  /// </summary>
  [Range(0, 1)]
  public float byProductProbability;
}

[Serializable]
public class ItemLevelData
{
  public int level;
  [Tooltip("How many it can accumulate")]
  public int storageMax;
  public ItemMergeBehaviour mergeBehaviour;
  public ItemActivationBehaviour activationBehaviour;
  public ItemSpawnBehaviour spawnBehaviour;
  public ItemDecayBehaviour decayBehaviour;
}

[CreateAssetMenu(menuName = "MergeMansion/ItemData/Item")]
public class Item : ScriptableObject
{
  public ItemType itemType;
  public GameObject prefab;
  
  public bool doesDecay;
  public bool canBeMoved;
  public bool mergeable;
  public SpawnStyle spawnStyle;
  public ItemState[] itemStates;
  
  public ItemLevelData[] itemDataPerLevel;
}
