/*
 * Gives world positions for points on a Spine skeleton with one inspector-chosen slot,
 * mansionOverview. Start caches the SkeletonAnimation, fills slotNames and sets the static
 * singleton; the lookups read that cache, so they only work after Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Object = System.Object;

public class MansionMansionSlotsAndBones : MonoBehaviour
{
    Spine.Unity.SkeletonAnimation skeletonAnimation;

    [Header("Slots")]
    [Spine.Unity.SpineSlot]
    public string mansionOverview;

    public List<string> boneNames;

    public List<string> slotNames;

    public static MansionMansionSlotsAndBones singleton;

    void Start()
    {
        skeletonAnimation = this.GetComponent<Spine.Unity.SkeletonAnimation>();
        this.boneNames = new List<string>
        {
            
        };
        this.slotNames = new List<string>
        {
            this.mansionOverview,
            
        };

        singleton = this;
    }
    

    public Vector3 GetWorldPositionOfBone(string boneName)
    {
        // The transform turns the skeleton-space bone position into a world position, so moving or
        // scaling this object moves the result.
        var foundBone = this.skeletonAnimation.skeleton.FindBone(boneName);
        return foundBone.GetWorldPosition(this.transform);
    }
    
    
    public Vector3 GetWorldPositionOfSlot(string slotName)
    {
        var foundBone = this.skeletonAnimation.skeleton.FindSlot(slotName).Bone;
        return foundBone.GetWorldPosition(this.transform);
    }

    
}
