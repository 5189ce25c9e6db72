/*
 * Exposes an ItemCatalog reference as a component field for other code.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

    public ItemCatalog itemCatalog;
}
