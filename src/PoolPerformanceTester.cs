/*
 * Stress-tests the item object pool. Start takes 450 items from GameObjectPoolManager (three
 * types, 150 each), creates them and scatters them on a sphere of radius 300 around this object.
 * Then, every 90th frame, Update returns some items from the front of the list to the pool, takes
 * some new ones, and reskins the first few.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolPerformanceTester : MonoBehaviour
{
    private System.Random rng = new System.Random();
    private readonly Dictionary<ItemType, int> spawnAmounts = new Dictionary<ItemType, int>()
    {
        { ItemType.OrangeFlower_01, 150 },
        { ItemType.Radio_01, 150 },
        { ItemType.GardenGloves_03, 150 }
    };

    private List<BoardItemHandler> handlers = new List<BoardItemHandler>();

    // Start is called before the first frame update
    void Start()
    {
        foreach(KeyValuePair<ItemType, int> kvp in spawnAmounts)
        {
            for (int i = 0; i < kvp.Value; ++i)
            {
                GameObject itemObject = GameObjectPoolManager.singleton.GetFromPool(ItemTags.itemRoot);
                handlers.Add(itemObject.GetComponent<BoardItemHandler>());
                itemObject.GetComponent<BoardItemHandler>().CreateItem(kvp.Key, ItemVisibility.Visible, false);
                itemObject.transform.SetParent(transform);
                itemObject.transform.localPosition = UnityEngine.Random.onUnitSphere * 300;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.frameCount % 90 == 0)
        {
            // The upper bound of Random.Next is exclusive, so each count is 1 to 7.
            int itemToRemoveCount = rng.Next(1, 8);

            for(int i = 0; i < itemToRemoveCount; ++i)
            {
                // Removal always takes index 0, so the oldest handlers go back first; each is
                // dismantled before it is returned to the pool.
                handlers[0].Dismantle();
                GameObjectPoolManager.singleton.ReturnToPool(ItemTags.itemRoot, handlers[0].gameObject);
                handlers.RemoveAt(0);
            }

            int itemToAddCount = rng.Next(1, 8);

            for(int i = 0; i < itemToAddCount; ++i)
            {
                // Unlike in Start, these objects are not passed through CreateItem before they are
                // placed.
                GameObject itemObject = GameObjectPoolManager.singleton.GetFromPool(ItemTags.itemRoot);
                handlers.Add(itemObject.GetComponent<BoardItemHandler>());
                itemObject.transform.SetParent(transform);
                itemObject.transform.localPosition = UnityEngine.Random.onUnitSphere * 300;
            }

            int itemsToRespriteCount = rng.Next(1, 8);

            for(int i = 0; i < itemsToRespriteCount; ++i)
            {
                // Reskins the first 1 to 7 entries of the list, which after the removals are the
                // oldest objects still out of the pool.
                handlers[i].UseRandomSkin();
            }
        }
    }
}
