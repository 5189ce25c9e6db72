/*
 * Spawn settings for an item: its cycle and the by-products it spawns.
 */
using System;

[Serializable]
public class ItemSpawnBehaviour
{
  public ISpawnCycle spawnCycle;
  public ByProduct[] byProducts;
}
