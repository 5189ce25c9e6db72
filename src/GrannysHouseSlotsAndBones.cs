/*
 * Looks up world positions of bones and slots on a Spine skeleton, here with the dialog and gate
 * slots picked in the inspector. Start caches the SkeletonAnimation and publishes this instance as
 * singleton, so both lookups must wait until Start has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Object = System.Object;

public class GrannysHouseSlotsAndBones : MonoBehaviour
{
    Spine.Unity.SkeletonAnimation skeletonAnimation;

    [Header("Slots")]
    [Spine.Unity.SpineSlot]
    public string dialogSpot;

    [Spine.Unity.SpineSlot]
    public string gateSpot;

    public List<string> boneNames;

    public List<string> slotNames;

    public static GrannysHouseSlotsAndBones singleton;

    void Start()
    {
        skeletonAnimation = this.GetComponent<Spine.Unity.SkeletonAnimation>();
        this.boneNames = new List<string>
        {
            
        };
        this.slotNames = new List<string>
        {
            this.dialogSpot,
            this.gateSpot,
            
        };

        // Static and overwritten by each instance that starts, so only the last one started stays
        // reachable.
        singleton = this;
    }
    

    public Vector3 GetWorldPositionOfBone(string boneName)
    {
        var foundBone = this.skeletonAnimation.skeleton.FindBone(boneName);
        return foundBone.GetWorldPosition(this.transform);
    }
    
    
    public Vector3 GetWorldPositionOfSlot(string slotName)
    {
        var foundBone = this.skeletonAnimation.skeleton.FindSlot(slotName).Bone;
        return foundBone.GetWorldPosition(this.transform);
    }

    
}
