/*
 * Makes a pooled hotspot map visual respond to taps. HotspotController calls SetupTypeAndId when
 * it places the visual, and a release over the collider is then routed by hotspot type to the
 * merge board, a popup, or hotspot completion. A tap is ignored in four cases: the shared static
 * click switch is off, dialogue blocks world input, a menu transition is running, or the camera
 * moved between press and release.
 */
using UnityEngine;


public class HotspotClickable : MonoBehaviour
{
    private Vector2 clickStartPos = Vector2.zero;
    private HotspotId uniqueId;
    private HotspotType hotspotType;

    private void Start()
    {
        // Nothing needed
    }

    /// <summary>
    /// HotspotController calls this each time it takes a visual from the pool, so a reused visual
    /// gets the current marker's id and type.
    /// </summary>
    public void SetupTypeAndId(HotspotId id, HotspotType type)
    {
        uniqueId = id;
        hotspotType = type;
    }

    private void OnMouseDown()
    {
        // Records the camera position, not the pointer, at press time; the release compares
        // against it to tell a pan from a tap.
        clickStartPos = MapCamera.singleton.GetCameraPosition();
    }

    private void OnMouseUpAsButton()
    {
        if (!isClickable)
        {
            return;
        }

        if (DialogueRunner.singleton.IsWorldInputBlocked())
        {
            return;
        }

        if (MenuController.isMenuTransitionHappening)
        {
            return;
        }
        
        Vector2 isCameraMoved = MapCamera.singleton.GetCameraPosition();
        // The threshold is 0.1 world units; for example, a camera drift from (0,0) to (0.05,0.05)
        // is about 0.07 and still counts as a click.
        if (Vector2.Distance(clickStartPos, isCameraMoved) > 0.1f) // If camera has moved, it was NOT a click, but a move!
        {
            Debug.Log("Move instead of click");
            return;
        }

        AudioPlayback.singleton.PlayOneShot(AudioTags.SfxButtonClick01);
        
        if (hotspotType == HotspotType.MergeGrid)
        {
            if (uniqueId != HotspotId.GarageMergeGrid)
            {
                Debug.LogError("Not implemented!");
                return;
            }

            UnityBoardController.singleton.ShowCanvas();
        }
        else if (hotspotType == HotspotType.MergeGoal)
        {
            MenuController.singleton.ShowMergeGoalsPopupMenu(uniqueId);
        }
        else if (hotspotType == HotspotType.EndOfContent)
        {
            MenuController.singleton.ShowEndOfContentPopupMenu();
        }
        else if (hotspotType == HotspotType.UnlockArea)
        {
            HotspotDefinition definition = HotspotDefinitions.definitions[uniqueId];
            // This is where the level gate for unlock areas lives, since TryToCompleteHotspot does
            // not check the level for that type; with requirement 5 and level 4 the locked popup
            // shows 5.
            int playerLevel = PlayerDataManager.progressState.GetCurrentPlayerLevel();
            
            if (playerLevel >= definition.playerLevelRequirement)
            {
                HotspotController.singleton.TryToCompleteHotspot(uniqueId);
            }
            else
            {
                MenuController.singleton.ShowLockedAreaPopupMenu(definition.playerLevelRequirement);
            }
        }
    }

    /// <summary>
    /// Static, so one switch covers every instance; only the two methods below change it.
    /// </summary>
    private static bool isClickable = true;
    public static void EnableHotspotClicks()
    {
        isClickable = true;
        
        CLog.Log("Hotspots are now clickable");
    }

    public static void DisableHotspotClicks()
    {
        isClickable = false;
        
        CLog.Log("Hotspots cannot be clicked");
    }
}
