/*
 * Finds camera targets by name. On Start it scans the scene once for objects tagged
 * CameraMoveTarget, indexes each by its CameraMoveTarget component's name and sets the static
 * singleton; FindCameraTargetWithName then reads that index and returns the target's current
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

public class UniversalPositionFinder : MonoBehaviour
{
    public static UniversalPositionFinder singleton = null;
    private readonly Dictionary<CameraTargetName, GameObject> cameraMoveTargets = new Dictionary<CameraTargetName, GameObject>();

    private static readonly string cameraMoveTargetTag = "CameraMoveTarget";

    // Start is called before the first frame update
    void Start()
    {
        singleton = this;
        this.FindAllCameraTargets();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// When the name is unknown it logs an error and returns Vector3.zero, so callers cannot tell a
    /// missing target from one at the origin.
    /// </summary>
    public Vector3 FindCameraTargetWithName(CameraTargetName targetName)
    {
        if (this.cameraMoveTargets.ContainsKey(targetName))
        {
            return this.cameraMoveTargets[targetName].transform.position;
        }
        
        CLog.Error($"Cannot find camera move target named: {targetName}");
        return Vector3.zero;
    }
    
    /// <summary>
    /// Called only from Start, so targets created later are never indexed.
    /// </summary>
    private void FindAllCameraTargets()
    {
        var foundObjects = GameObject.FindGameObjectsWithTag(cameraMoveTargetTag);
        CLog.Log($"Found {foundObjects.Length} camera move targets");
        
        foreach (var cameraMoveTargetObject in foundObjects)
        {
            var cameraMoveTargetComponent = cameraMoveTargetObject.GetComponent<CameraMoveTarget>();

            if (this.cameraMoveTargets.ContainsKey(cameraMoveTargetComponent.cameraTargetName))
            {
                CLog.Error($"Double definition camera move target of: {cameraMoveTargetComponent.cameraTargetName}");    
            }

            // With duplicates the error is logged, and the object found later replaces the earlier
            // one.
            this.cameraMoveTargets[cameraMoveTargetComponent.cameraTargetName] = cameraMoveTargetObject;
        }
    }
}
