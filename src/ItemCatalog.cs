/*
 * Asset listing every item definition, searchable by type.
 */
using Newtonsoft.Json;
using UnityEngine;

[CreateAssetMenu(menuName = "MergeMansion/ItemData/ItemCatalog")]
public class ItemCatalog : ScriptableObject
{
  public Item[] itemCatalog;

  /// <summary>
  /// Scans in order and returns the first item with a matching type, or null when none matches.
  /// </summary>
  public Item GetItemByType(ItemType type)
  {
    foreach (Item item in itemCatalog)
    {
      if (item.itemType == type)
      {
        return item;
      }
    }
    return null;
  }

}
