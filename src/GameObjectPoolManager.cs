/*
 * Pools scene objects by tag so they can be reused instead of created each time. Awake builds one
 * queue per tag from pools and pre-instantiates howManyAtStart copies under this transform, and
 * only then publishes the static singleton. GetFromPool dequeues a waiting object or, when the
 * queue is empty, instantiates a new one from that tag's prefab. ReturnToPool puts an object back
 * in its queue. The items list is separate from the queues and is only searched by item type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameObjectPoolManager : MonoBehaviour
{
  [System.Serializable]
  public class Pool
  {
    public string itemTag;
    public GameObject prefab;
    public int howManyAtStart;

  }
  
  [System.Serializable]
  public class PoolEntity
  {
    public Item itemDefinition;
    public int howManyAtStart;

  }
  
  public List<Pool> pools;
  
  public List<PoolEntity> items;
  /// <summary>
  /// One queue per tag; entries in pools that repeat a tag share the same queue.
  /// </summary>
  private readonly Dictionary<string, Queue<GameObject>> objectPools = new Dictionary<string, Queue<GameObject>>();

  public static GameObjectPoolManager singleton;

  /// <summary>
  /// Returns the first entry whose item definition has the given type, or null when none matches.
  /// </summary>
  public PoolEntity GetPoolEntityWithItemType(ItemType itemType)
  {
    foreach (var poolEntity in items)
    {
      if (poolEntity.itemDefinition.itemType == itemType)
      {
        return poolEntity;
      }
    }

    return null;
  }
  
  private void Awake()
  {
    // Creating the queues must come before filling them, because FillInitialPools indexes
    // objectPools by tag and expects every key to exist.
    CreateInitialPools();
    FillInitialPools();
    singleton = this;
  }

  private void Start()
  {
  }

  public GameObject GetFromPool(string itemTagToGet)
  {
    if (!objectPools.ContainsKey(itemTagToGet))
    {
      CLog.Error("Missing tag: " + itemTagToGet + " from pool!");
    }

    if (objectPools[itemTagToGet].Count > 0)
    {
      return objectPools[itemTagToGet].Dequeue();
    }

    // The queue is empty, so the prefab comes from the first pool entry with this tag.
    GameObject gameObjectToInstantiate = null;
    for (int i = 0; i < pools.Count; i++)
    {
      if (pools[i].itemTag == itemTagToGet)
      {
        gameObjectToInstantiate = pools[i].prefab;
        break;
      }
    }

    return CreateGameObject(gameObjectToInstantiate);
  }

  public void ReturnToPool(string itemTag, GameObject objectToReturn)
  {
    // The object is queued as it is; this method only moves it under the manager at local position
    // zero.
    objectPools[itemTag].Enqueue(objectToReturn);
    objectToReturn.transform.SetParent(this.transform);
    objectToReturn.transform.localPosition = Vector3.zero;
  }

  private void CreateInitialPools()
  {
    for (int i = 0; i < pools.Count; i++)
    {
      string tag = pools[i].itemTag;
      // The check keeps a repeated tag from replacing a queue that is already built.
      if (!objectPools.ContainsKey(tag))
      {
        objectPools[tag] = new Queue<GameObject>();
      }
    }
  }

  private void FillInitialPools()
  {
    for (int i = 0; i < pools.Count; i++)
    {
      int howManyToAdd = pools[i].howManyAtStart;
      // A count of zero or less leaves that tag's queue empty, so every later get instantiates.
      if (howManyToAdd < 1)
      {
        continue;
      }
      
      string tag = pools[i].itemTag;
      Queue<GameObject> currentObjectPool = objectPools[tag];
      for (int j = 0; j < howManyToAdd; j++)
      {
        currentObjectPool.Enqueue(CreateGameObject(pools[i].prefab));
      }
    }
  }

  private GameObject CreateGameObject(GameObject gameObjectToInstantiate)
  {
    var newlyCreatedGO = Instantiate(gameObjectToInstantiate, this.transform);
    // Copying the prefab's name keeps Unity's "(Clone)" suffix off the new object.
    newlyCreatedGO.name = gameObjectToInstantiate.name;
    return newlyCreatedGO;
  }
}
