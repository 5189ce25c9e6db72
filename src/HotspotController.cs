/*
 * Tracks every hotspot marker in the scene and moves each one from visible to completed. Start
 * collects markers tagged "Hotspots" into a dictionary by id and takes the visible and completed
 * id sets from the saved progress state. It then places a pooled map visual under each visible
 * marker. Completing a hotspot moves its id from the visible set to the completed set and hides
 * its visual, optionally scrolling the camera first; it then activates follow-up hotspots whose
 * locking parents are all completed and notifies the Director. While merge goals are visible,
 * their needed item counts and the banned search items are kept in step with the visible set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class HotspotController : MonoBehaviour
{
    /// <summary>
    /// Markers keyed by uniqueId and filled once in Start, so every later hotspots[id] lookup
    /// throws KeyNotFoundException for an id that has no marker in the scene.
    /// </summary>
    private readonly Dictionary<HotspotId, HotspotMarker> hotspots = new Dictionary<HotspotId, HotspotMarker>();
    /// <summary>
    /// Holds the sum of needed amounts per item type across visible merge goals: MakeHotspotVisible
    /// adds a goal's amounts and MakeHotspotHidden subtracts them, so a type stays active while any
    /// visible goal still counts it.
    /// </summary>
    private readonly Dictionary<ItemType, int> itemsInActiveHotspots = new Dictionary<ItemType, int>();
    /// <summary>
    /// Count of visible merge goals the board can finish; each recheck and
    /// GetCompletableMergeGoalsAmount rebuild it from zero.
    /// </summary>
    private int completableMergeGoals = 0;    
    /// <summary>
    /// In both id sets only key presence matters; this class always writes the value 1.
    /// </summary>
    private Dictionary <HotspotId, int> visibleHotspots = null;
    private Dictionary <HotspotId, int> completedHotspots = null;
    
    private static readonly string hotspotPoolTag = "HotSpotVisual";
    /// <summary>
    /// Highest sprite sortingOrder found at Start; pooled visuals are drawn 20 above it.
    /// </summary>
    private static int highestDrawOrder = -1;
    /// <summary>
    /// Starts true and is only ever cleared, so Update runs the recheck once, on the first frame
    /// after Start.
    /// </summary>
    private bool recheckVisibleHotspots = true;
    public static HotspotController singleton = null;

    private void Start()
    {
        singleton = this;

        // Loaded before markers are gathered, because ShowAllVisibleHotspots at the end of Start
        // needs both sets and the marker dictionary.
        visibleHotspots = PlayerDataManager.progressState.GetVisibleHotspots();
        completedHotspots = PlayerDataManager.progressState.GetCompletedHotspots();

        highestDrawOrder = FindHighestOrderInLayer();
        // Find all game objects with tag "Hotspots"
        GameObject[] hotspotGameObjects = GameObject.FindGameObjectsWithTag("Hotspots");
        // Iterate through them and find their HotspotMarker script ...
        foreach (GameObject gameObject in hotspotGameObjects)
        {
            // A tagged object without a marker is logged and skipped, and the scan continues.
            HotspotMarker hotspot = gameObject.GetComponent<HotspotMarker>();
            if (hotspot == null) // It really should have our script in it
            {
                Debug.LogError("GameObject " + gameObject.name + " is marked as hotspot with tag while it is NOT!");
                continue;
            }

            HotspotId uniqueId = hotspot.uniqueId;
            // Markers left at HotspotId.None are never registered, so they can never be shown or
            // completed.
            if (uniqueId != HotspotId.None) // Also, they parent should be set to something
            {
                // On a duplicate id the error is logged and the marker found later overwrites the
                // earlier one.
                if (hotspots.ContainsKey(uniqueId)) // No doubles!
                {
                    Debug.LogError(string.Format("There are at least two hotspots with ID: {0}", uniqueId));
                }

                hotspots[uniqueId] = hotspot;
            }
            else // And, also, the Unique ID should be set to unique value/enum. 
            {
                Debug.LogWarning("Hotspot with ID none in game object <color=white>" + gameObject.name + "</color>");
            }
        }
        // The logged total counts every tagged object, including the ones skipped above.
        CLog.Log(string.Format("Found total of {0} hotspots", hotspotGameObjects.Length));

        ShowAllVisibleHotspots();
    }

    private void Update()
    {
        if (recheckVisibleHotspots)
        {
            RecheckIfVisibleHotspotsCanBeCompleted();
            
            int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();
            // Completion flags are refreshed before unlock flags, and both passes walk only the
            // visible set.
            singleton.RecheckIfVisibleHotspotsCanBeUnlocked(playerLevel);
            
            recheckVisibleHotspots = false;
        }
    }

    // https://docs.unity3d.com/ScriptReference/Renderer-sortingOrder.html
    private int FindHighestOrderInLayer()
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        
        SpriteRenderer[] spriteRenderers = FindObjectsOfType <SpriteRenderer>();
        
        // With no sprites at all the method returns -2, so the visuals get sortingOrder 18.
        int maxSortingOrder = -2; // Start at minimum value in case there are not sprites in layer!
        foreach (SpriteRenderer spriteRenderer in spriteRenderers)
        {
            if (spriteRenderer.sortingOrder > maxSortingOrder)
            {
                maxSortingOrder = spriteRenderer.sortingOrder;
            }
        }

        stopwatch.Stop();
        UnityEngine.Debug.Log(string.Format("Finding of Highest order in layer took {0} milliseconds", stopwatch.ElapsedMilliseconds));
        return maxSortingOrder;
    }

    /// <summary>
    /// Resets the count, then re-evaluates each visible hotspot; only merge goals change anything.
    /// </summary>
    public void RecheckIfVisibleHotspotsCanBeCompleted()
    {
        completableMergeGoals = 0;
        
        foreach (HotspotId hotspotId in visibleHotspots.Keys)
        {
            UpdateHotspotCompletionPossibility(hotspotId);
        }
    }

    /// <summary>
    /// For a visible merge goal, asks the board whether its items are available, switches the
    /// identifier on the marker's first child between the can and cannot states, and counts the
    /// completable ones. It relies on the pooled visual being child 0 of the marker; other hotspot
    /// types are left untouched.
    /// </summary>
    private void UpdateHotspotCompletionPossibility(HotspotId hotspotId)
    {
        // Find the hotspot from all
        HotspotMarker hotspot = hotspots[hotspotId];
        
        // Handle ONLY merge goals
        if (hotspot.hotspotType == HotspotType.MergeGoal)
        {
            if (UnityBoardController.singleton.HotspotCanBeCompleted(hotspot.uniqueId))
            {
                completableMergeGoals++;
                hotspot.transform.GetChild(0).GetComponent <HotspotMapIdentifier>().MergeGoalCanBeCompleted();
            }
            else
            {
                hotspot.transform.GetChild(0).GetComponent <HotspotMapIdentifier>().MergeGoalCanNotBeCompleted();
            }
        }
    }

    public void RecheckIfVisibleHotspotsCanBeUnlocked(int playerLevel)
    {
        completableMergeGoals = 0;
        
        foreach (HotspotId hotspotId in visibleHotspots.Keys)
        {
            UpdateHotspotUnlockingPossibility(hotspotId, playerLevel);
        }
    }

    /// <summary>
    /// Only marks an area as unlockable, and only once the level meets the requirement; an area
    /// below it is not switched back, and other types are ignored. For example, requirement 3 with
    /// level 3 marks it, while level 2 does nothing.
    /// </summary>
    private void UpdateHotspotUnlockingPossibility(HotspotId hotspotId, int playerLevel)
    {
        // Find the hotspot from all
        HotspotMarker hotspot = hotspots[hotspotId];
        
        // Handle ONLY unlock goals
        if (hotspot.hotspotType == HotspotType.UnlockArea)
        {
            HotspotDefinition definition = HotspotDefinitions.definitions[hotspotId];

            if (playerLevel >= definition.playerLevelRequirement)
            {
                hotspot.transform.GetChild(0).GetComponent <HotspotMapIdentifier>().AreaCanBeUnlocked();
            }
        }
    }

    /// <summary>
    /// Recomputes the count from the visible set with the same test as
    /// UpdateHotspotCompletionPossibility, without touching any identifier visuals, and stores the
    /// result in the shared field.
    /// </summary>
    public int GetCompletableMergeGoalsAmount()
    {
        completableMergeGoals = 0;

        foreach (HotspotId hotspotId in visibleHotspots.Keys)
        {
            HotspotMarker hotspot = hotspots[hotspotId];
            if (hotspot.hotspotType == HotspotType.MergeGoal && UnityBoardController.singleton.HotspotCanBeCompleted(hotspot.uniqueId))
            {
                completableMergeGoals++;
            }
        }

        return completableMergeGoals;
    }

    /// <summary>
    /// Returns the visible merge goals the board can currently finish, in dictionary enumeration
    /// order, or an empty list when none qualify.
    /// </summary>
    public List<HotspotMarker> GetCompletableHotspots()
    {
        List<HotspotMarker> completableDebris = new List<HotspotMarker>();

        foreach (HotspotId hotspotId in visibleHotspots.Keys)
        {
            HotspotMarker hotspot = hotspots[hotspotId];
            if (hotspot.hotspotType == HotspotType.MergeGoal && UnityBoardController.singleton.HotspotCanBeCompleted(hotspot.uniqueId))
            {
                completableDebris.Add(hotspot);
            }
        }

        return completableDebris;
    }
    
    /// <summary>
    /// Returns visible unlock-area hotspots whose level requirement the current player level meets;
    /// this is the same level test HotspotClickable applies before completing one.
    /// </summary>
    public List<HotspotMarker> GetCompletableAreaHotspots()
    {
        List<HotspotMarker> completableDebris = new List<HotspotMarker>();

        foreach (HotspotId hotspotId in visibleHotspots.Keys)
        {
            HotspotMarker hotspot = hotspots[hotspotId];
            if (hotspot.hotspotType == HotspotType.UnlockArea)
            {
                HotspotDefinition definition = HotspotDefinitions.definitions[hotspotId];
                int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();

                if (playerLevel >= definition.playerLevelRequirement)
                {
                    completableDebris.Add(hotspot);
                }
            }
        }

        return completableDebris;
    }

    /// <summary>
    /// The test is key presence alone; the stored value is never read.
    /// </summary>
    public bool CheckIfHotspotHasBeenCompleted(HotspotId hotspotId)
    {
        return (completedHotspots.ContainsKey(hotspotId));
    }
    
    public bool IsHotspotVisible(HotspotId hotspotId)
    {
        return visibleHotspots.ContainsKey(hotspotId);
    }
    
    /// <summary>
    /// True while any visible merge goal counts this item type; a type never seen gets 0 from
    /// TryGetValue and so gives false.
    /// </summary>
    public bool IsActiveMergeGoalItem(ItemType t)
    {
        int amount = 0;
        itemsInActiveHotspots.TryGetValue(t, out amount);

        return (amount > 0);
    }

    /// <summary>
    /// Shows a hotspot only when every locking parent from HotspotDefinitions is in the completed
    /// set; an empty parent list opens it at once. If parent A is completed but B is not, the
    /// hotspot stays hidden; it is retried only when another completed hotspot lists it in
    /// openHotspotsAfterCompletion.
    /// </summary>
    public void TryToActivateHotspot(HotspotId hotspotId)
    {
        // Find ALL the locking parents
        List <HotspotId> lockingParents = HotspotDefinitions.FindLockingParents(hotspotId);
        
        // Check if there are ANY locking parents left!
        bool noLockingParents = true;
        if (lockingParents.Count >= 1)
        {
            // Yeah, we have locking parents left, let's check if they are still locking this hotspot from activation
            foreach (HotspotId lockingParent in lockingParents)
            {
                if (!completedHotspots.ContainsKey(lockingParent))
                {
                    noLockingParents = false;
                }
            }
        }

        if (noLockingParents)
        {
            // The id must join the visible set before MakeHotspotVisible, so that the rebuilt
            // banned search items include it, and the visual must exist on child 0 before its
            // completion state is set. Dictionary.Add throws if the id is already visible.
            visibleHotspots.Add(hotspotId, 1);
            MakeHotspotVisible(hotspotId);
            UpdateHotspotCompletionPossibility(hotspotId);
            UnityEngine.Debug.Log(string.Format("Opening hotspot <color=white>{0}</color>", hotspotId));
        }
        else // Can't be opened, we have locking parents left!
        {
            UnityEngine.Debug.Log(string.Format("Trying to open hotspot <color=white>{0}</color> but there are still locking parents", hotspotId));
        }
    }

    /// <summary>
    /// A merge goal completes only if the board consumes its needed items; if the board refuses,
    /// the UnlockArea test also fails and false is returned. An unlock area completes with no level
    /// check here, so the caller must check the level first. Every other type returns false.
    /// </summary>
    public bool TryToCompleteHotspot(HotspotId hotspotId)
    {
        // Check if hotspot can be completed (enough merge goals completed?)
        HotspotDefinition hotspotDefinition = HotspotDefinitions.definitions[hotspotId];
        // Merge goal type - it needs merge goals to be completed
        if (hotspotDefinition.hotspotType == HotspotType.MergeGoal && UnityBoardController.singleton.TryToUseHotspotItems(hotspotId))
        {
            CompleteHotspotActionsBeforeCameraMovement(hotspotId, hotspotDefinition);
            return true;
        }

        // Unlock area type - it just needs to reached player level to be complete - usable items have been checked by this point
        if (hotspotDefinition.hotspotType == HotspotType.UnlockArea)
        {
            CompleteHotspotActionsBeforeCameraMovement(hotspotId, hotspotDefinition);
            return true;
        }

        // No other kind of hotspots can be completed
        return false;
    }

    /// <summary>
    /// Works like TryToCompleteHotspot but without the camera scroll. A merge goal completes even
    /// when TryToUseHotspotItems returns false, because that result is ignored.
    /// </summary>
    public bool ForceCompleteHotspot(HotspotId hotspotId)
    {
        HotspotDefinition hotspotDefinition = HotspotDefinitions.definitions[hotspotId];
        
        // Merge goal type - force to use items for completion after late tasty cancel!
        if (hotspotDefinition.hotspotType == HotspotType.MergeGoal)
        {
            UnityBoardController.singleton.TryToUseHotspotItems(hotspotId);
            CompleteHotspotActionsWithoutCameraMovement(hotspotId, hotspotDefinition);
            return true;
        }

        // Unlock area type - it just needs to reached player level to be complete - usable items have been checked by this point
        if (hotspotDefinition.hotspotType == HotspotType.UnlockArea)
        {
            CompleteHotspotActionsWithoutCameraMovement(hotspotId, hotspotDefinition);
            return true;
        }

        // No other kind of hotspots can be completed
        return false;
    }
    
    /// <summary>
    /// Marks the hotspot completed, removes it from the visible set and hides its visual, then runs
    /// the follow-up steps at once; completedHotspots.Add throws if the id is already completed.
    /// </summary>
    private void CompleteHotspotActionsWithoutCameraMovement(HotspotId hotspotId, HotspotDefinition hotspotDefinition)
    {
        // We can mark this hotspot as completed
        completedHotspots.Add(hotspotId, 1);
        visibleHotspots.Remove(hotspotId);
        MakeHotspotHidden(hotspotId);
            
        // If hotspot ha been completed, let's see if other hotspots can be opened after given completion
        CompleteHotspotActionsAfterCameraMovement(hotspotId, hotspotDefinition);
    }

    /// <summary>
    /// Updates the completed and visible sets before the scroll starts, so queries made during the
    /// scroll already treat the hotspot as done. Debris, follow-up activations and the Director
    /// notice wait until MapCamera invokes the callback.
    /// </summary>
    private void CompleteHotspotActionsBeforeCameraMovement(HotspotId hotspotId, HotspotDefinition hotspotDefinition)
    {
        // We can mark this hotspot as completed
        completedHotspots.Add(hotspotId, 1);
        visibleHotspots.Remove(hotspotId);
        MakeHotspotHidden(hotspotId);

        MapCamera.singleton.ScollToWorldPosition(hotspots[hotspotId].transform.position, () =>
        {
            // If hotspot ha been completed, let's see if other hotspots can be opened after given completion
            CompleteHotspotActionsAfterCameraMovement(hotspotId, hotspotDefinition);
        });
    }
    
    /// <summary>
    /// Turns a merge goal into debris through DebrisController, then tries to activate each
    /// follow-up id; a null openHotspotsAfterCompletion skips that step. The Director is notified
    /// last, after every activation has run.
    /// </summary>
    public void CompleteHotspotActionsAfterCameraMovement(HotspotId hotspotId, HotspotDefinition hotspotDefinition)
    {
        // Make it transform into debris
        if (hotspotDefinition.hotspotType == HotspotType.MergeGoal)
        {
            DebrisController.singleton.StartTransitionFor(hotspotId, true);
        }

        // If hotspot ha been completed, let's see if other hotspots can be opened after given completion
        if (hotspotDefinition.openHotspotsAfterCompletion != null)
        {
            // If there are, we marked them visible!
            foreach (HotspotId openHotspotId in hotspotDefinition.openHotspotsAfterCompletion.hotspotsToOpen)
            {
                TryToActivateHotspot(openHotspotId);
            }
        }
        
        // Tell Director that something has changed
        Director.singleton.NotifyDirectorThatSomethingHasChanged();
    }
    
    /// <summary>
    /// Walks the markers rather than the visible set, so a saved visible id with no marker in the
    /// scene is skipped here.
    /// </summary>
    private void ShowAllVisibleHotspots()
    {
        foreach (KeyValuePair <HotspotId, HotspotMarker> hotspotPair in hotspots)
        {
            if (visibleHotspots.ContainsKey(hotspotPair.Key))
            {
                MakeHotspotVisible(hotspotPair.Key);
            }
        }
    }

    /// <summary>
    /// Parents a pooled visual under the marker and gives it the id and type for clicks and for its
    /// identifier animation. For merge goals it also adds the needed amounts to
    /// itemsInActiveHotspots; two visible goals needing 3 and 2 of the same item give that item a
    /// count of 5.
    /// </summary>
    private void MakeHotspotVisible(HotspotId hotspotId)
    {
        HotspotMarker hotspot = hotspots[hotspotId];
        GameObject mapVisual = GetFromPool(hotspot.transform);
        mapVisual.GetComponent <HotspotClickable>().SetupTypeAndId(hotspotId, hotspot.hotspotType);
        mapVisual.GetComponent <HotspotMapIdentifier>().SetupWithTransition(hotspot.hotspotType);
        
        // Update what items we need now
        if (hotspot.hotspotType == HotspotType.MergeGoal)
        {
            var definition = HotspotDefinitions.definitions[hotspotId];
            // items and amounts are parallel arrays, and every HotspotMergeGoalNeededItems
            // constructor builds them at equal length.
            for (int i = 0; i < definition.neededItems.items.Length; ++i)
            {
                ItemType itemTypeNeeded = definition.neededItems.items[i];
                int amountNeeded = definition.neededItems.amounts[i];

                int amount = 0;
                itemsInActiveHotspots.TryGetValue(itemTypeNeeded, out amount);
                itemsInActiveHotspots[itemTypeNeeded] = amount + amountNeeded;
            }

            // See which items can be used!
            UpdateBannedSearchItems();
        }
    }

    /// <summary>
    /// Plays the completion animation on the marker's first child and returns that visual to the
    /// pool after a delay, then subtracts the goal's needed amounts; a count of 5 minus a goal's 3
    /// leaves 2. It runs after the id has left the visible set, so the rebuilt banned items no
    /// longer include this goal.
    /// </summary>
    private void MakeHotspotHidden(HotspotId hotspotId)
    {
        HotspotMarker hotspot = hotspots[hotspotId];
        // Dismiss map behind icon with animations
        hotspot.transform.GetChild(0).GetComponent <HotspotMapIdentifier>().CompleteMergeGoal();
        StartCoroutine(WaitAndReturnHotspotToPool(hotspot.transform.GetChild(0).gameObject));

        // Update what items we need now
        if (hotspot.hotspotType == HotspotType.MergeGoal)
        {
            var definition = HotspotDefinitions.definitions[hotspotId];
            for (int i = 0; i < definition.neededItems.items.Length; ++i)
            {
                ItemType itemTypeNeeded = definition.neededItems.items[i];
                int amountNeeded = definition.neededItems.amounts[i];

                int amount = 0;
                itemsInActiveHotspots.TryGetValue(itemTypeNeeded, out amount);
                itemsInActiveHotspots[itemTypeNeeded] = amount - amountNeeded;
            }

            // See which items can be used!
            UpdateBannedSearchItems();
        }
    }

    /// <summary>
    /// Rebuilds the banned set from scratch as the union of item types needed by visible merge
    /// goals; amounts play no part, so a type needed by two goals appears once.
    /// </summary>
    private void UpdateBannedSearchItems()
    {
        HashSet <ItemType> bannedItems = new HashSet<ItemType>();
        foreach (var hotspotPair in visibleHotspots)
        {
            if (hotspots[hotspotPair.Key].hotspotType == HotspotType.MergeGoal)
            {
                HotspotDefinition definition = HotspotDefinitions.definitions[hotspotPair.Key];
                foreach (ItemType itemTypeNeeded in definition.neededItems.items)
                {
                    bannedItems.Add(itemTypeNeeded);
                }
            }
        }
        SearchOptions.SetBannedSearchItems(bannedItems);
    }
    
    private IEnumerator WaitAndReturnHotspotToPool(GameObject gameObjectToReturn)
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale changes the real delay.
        yield return new WaitForSeconds(3);
        ReturnToPool(gameObjectToReturn);
    }

    /// <summary>
    /// Editor context-menu action that shows every registered marker; TryAdd skips ids that are
    /// already visible, so MakeHotspotVisible never runs twice for them.
    /// </summary>
    [ContextMenu("Make ALL visible")]
    private void MakeAllHotspotsVisible()
    {
        foreach (KeyValuePair <HotspotId, HotspotMarker> hotspotPair in hotspots)
        {
            // A spot that is already visible is left as it is.
            if (!visibleHotspots.TryAdd(hotspotPair.Key, 1))
            {
                continue;
            }
            MakeHotspotVisible(hotspotPair.Key);
            UpdateHotspotCompletionPossibility(hotspotPair.Key);
        }
    }
    
    /// <summary>
    /// Shows two fixed hotspots; Dictionary.Add throws if either one is already visible, and both
    /// ids need markers in the scene.
    /// </summary>
    [ContextMenu("Make two visible")]
    private void MakeTwoHotspotsVisible()
    {
        visibleHotspots.Add(HotspotId.DrivewayPlantFlower1, 1);
        MakeHotspotVisible(HotspotId.DrivewayPlantFlower1);
        UpdateHotspotCompletionPossibility(HotspotId.DrivewayPlantFlower1);

        visibleHotspots.Add(HotspotId.DrivewayPlantFlower2, 1);
        MakeHotspotVisible(HotspotId.DrivewayPlantFlower2);
        UpdateHotspotCompletionPossibility(HotspotId.DrivewayPlantFlower2);
    }

    /// <summary>
    /// Places the visual at the marker's origin and sets every direct child's MeshRenderer to
    /// highestDrawOrder + 20; a highest sprite order of 5 gives 25.
    /// </summary>
    private static GameObject GetFromPool(Transform newParent)
    {
        GameObject mapVisual = GameObjectPoolManager.singleton.GetFromPool(hotspotPoolTag);
        mapVisual.transform.SetParent(newParent);
        mapVisual.transform.localPosition = Vector3.zero;

        for (int i = 0; i < mapVisual.transform.childCount; ++i)
        {
            MeshRenderer meshRenderer = mapVisual.transform.GetChild(i).GetComponent <MeshRenderer>();
            if (meshRenderer != null)
            {
                meshRenderer.sortingOrder = highestDrawOrder + 20;
            }
        }
        
        return mapVisual;
    }

    private static void ReturnToPool(GameObject returnThis)
    {
        GameObjectPoolManager.singleton.ReturnToPool(hotspotPoolTag, returnThis);
    }
}
