/*
 * Drives one map hotspot icon, made of two AnimationRunner layers and the BoxCollider that makes
 * it hittable. SetupWithTransition enables the collider, clears both Spine layers and plays the
 * appear animation for the hotspot's type. The can-be-completed and can-be-unlocked calls then
 * toggle a highlight, and CompleteMergeGoal or UnlockArea plays the final animation and disables
 * the collider. Each ContextMenu entry lets its step be played from the inspector.
 */
using UnityEngine;

public class HotspotMapIdentifier : MonoBehaviour
{
    public AnimationRunner iconBackground;
    public AnimationRunner iconForeground;

    /// <summary>
    /// Holds whether the can-be-completed animation is showing, so repeated calls play an animation
    /// only when the state changes.
    /// </summary>
    private bool canBeCompleted;
    /// <summary>
    /// Guards AreaCanBeUnlocked the same way; nothing here sets it to false except the unlock-area
    /// setup.
    /// </summary>
    private bool canBeUnlocked;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetupWithTransition(HotspotType hotspotType)
    {
        var collider = gameObject.GetComponent<BoxCollider>() as BoxCollider;
        collider.enabled = true;
        // Clearing both layers first means a re-setup starts blank rather than from the last
        // completed or unlocked pose.
        iconForeground.GetComponent<SpineHandler>().SetEmptyAnimations();
        iconBackground.GetComponent<SpineHandler>().SetEmptyAnimations();

        if (hotspotType == HotspotType.MergeGoal)
        {
            // Moves the box so it spans from the object's origin to its full size instead of being
            // centred on it, e.g. size (2, 4, z) gives centre (1, 2, 0).
            collider.center = new Vector3(collider.size.x / 2, collider.size.y / 2, 0);
            SetupMergeGoalHotspot();
            return;
        }
        else if (hotspotType == HotspotType.MergeGrid)
        {
            collider.center = new Vector3(collider.size.x / 2, collider.size.y / 2, 0);
            SetupMergeGridHotspot();
            return;
        }
        else if (hotspotType == HotspotType.UnlockArea)
        {
            collider.center = new Vector3(collider.size.x / 2, collider.size.y / 2, 0);
            SetupUnlockAreaHotspot();
            return;
        }
        else if (hotspotType == HotspotType.EndOfContent)
        {
            // EndOfContent reuses the merge-goal icon; any other type keeps the enabled collider
            // and blank layers with no appear animation.
            collider.center = new Vector3(collider.size.x / 2, collider.size.y / 2, 0);
            SetupMergeGoalHotspot();
        }
    }

    [ContextMenu("Play: Setup merge goal")]
    void SetupMergeGoalHotspot()
    {
        iconBackground.HandleManualEvent("AppearPointer");
        iconForeground.HandleManualEvent("MergeGoal_Appear", "MergeGoal");

        canBeCompleted = false;
    }

    [ContextMenu("Play: Setup merge grid")]
    void SetupMergeGridHotspot()
    {
        iconBackground.HandleManualEvent("AppearPointer");
        iconForeground.HandleManualEvent("MergeGrid_Appear", "MergeGrid");
    }

    [ContextMenu("Play: Setup unlock area")]
    void SetupUnlockAreaHotspot()
    {
        iconBackground.HandleManualEvent("AppearPointer");
        iconForeground.HandleManualEvent("UnlockAreaAppear", "UnlockArea");

        // Reset so the next AreaCanBeUnlocked call plays its animation again after a re-setup.
        canBeUnlocked = false;
    }

    [ContextMenu("Play: Can be completed")]
    public void MergeGoalCanBeCompleted()
    {
        if (!canBeCompleted)
        {
            iconForeground.HandleManualEvent("MergeGoal_CanBeCompleted", "MergeGoal");
            canBeCompleted = true;
        }
    }

    [ContextMenu("Play: Can NOT be completed")]
    public void MergeGoalCanNotBeCompleted()
    {
        if (canBeCompleted)
        {
            iconForeground.HandleManualEvent("MergeGoal_CanNotBeCompleted", "MergeGoal");
            canBeCompleted = false;
        }
    }

    [ContextMenu("Play: Complete merge goal")]
    public void CompleteMergeGoal()
    {
        iconBackground.HandleManualEvent("CompletePointer");
        iconForeground.HandleManualEvent("MergeGoal_Complete", "MergeGoal");

        // With the collider off, the finished icon no longer gets raycast hits until a later setup
        // enables it.
        var collider = gameObject.GetComponent<BoxCollider>() as BoxCollider;
        collider.enabled = false;
    }

    [ContextMenu("Play: Can be unlocked")]
    public void AreaCanBeUnlocked()
    {
        if (!canBeUnlocked)
        {
            iconForeground.HandleManualEvent("UnlockAreaCanBeUnlocked", "UnlockArea");
            canBeUnlocked = true;
        }
    }

    [ContextMenu("Play: Unlock area")]
    public void UnlockArea()
    {
        iconBackground.HandleManualEvent("CompletePointer");
        iconForeground.HandleManualEvent("UnlockAreaUnlock", "UnlockArea");

        var collider = gameObject.GetComponent<BoxCollider>() as BoxCollider;
        collider.enabled = false;
    }
}
