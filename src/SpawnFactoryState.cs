/*
 * Holds the saved state of each spawn factory and serializes it through Newtonsoft.Json using the
 * private fields marked JsonProperty. The getters return the stored objects, so callers change
 * that state in place.
 */
using Newtonsoft.Json;
using UnityEngine;

// This class holds saved values for each spawn-factory.
public class SpawnFactoryState
{
  private static readonly int currentSaveFormat = 1;
  
  [JsonProperty] private int saveFormat = currentSaveFormat;
  
  /// <summary>
  /// Both objects exist from construction, so the getters return an object even before any save is
  /// loaded.
  /// </summary>
  [JsonProperty] private TutorialGardenToolBarrelSpawn tutorialGardenToolBarrelSpawn = new TutorialGardenToolBarrelSpawn();
  [JsonProperty] private DrawerSpawn drawerSpawn = new DrawerSpawn();

  public TutorialGardenToolBarrelSpawn GetTutorialGardenToolBarrelSpawn()
  {
    return tutorialGardenToolBarrelSpawn;
  }

  public DrawerSpawn GetDrawerSpawn()
  {
    return drawerSpawn;
  }
}
