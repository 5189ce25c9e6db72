/*
 * Exposes world positions of named points on a Spine skeleton. Start caches the SkeletonAnimation,
 * copies the inspector-chosen slot names into slotNames and publishes the instance as singleton.
 * The position lookups read that cache, so they work only after Start has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Object = System.Object;

public class GardenRight1SlotsAndBones : MonoBehaviour
{
    Spine.Unity.SkeletonAnimation skeletonAnimation;

    [Header("Slots")]
    [Spine.Unity.SpineSlot]
    public string drivewayFlower1;

    [Spine.Unity.SpineSlot]
    public string drivewayFlower2;

    [Spine.Unity.SpineSlot]
    public string fountainHotspot;

    public List<string> boneNames;

    public List<string> slotNames;

    public static GardenRight1SlotsAndBones singleton;

    void Start()
    {
        skeletonAnimation = this.GetComponent<Spine.Unity.SkeletonAnimation>();
        this.boneNames = new List<string>
        {
            
        };
        this.slotNames = new List<string>
        {
            this.drivewayFlower1,
            this.drivewayFlower2,
            this.fountainHotspot,
            
        };

        singleton = this;
    }
    

    public Vector3 GetWorldPositionOfBone(string boneName)
    {
        var foundBone = this.skeletonAnimation.skeleton.FindBone(boneName);
        return foundBone.GetWorldPosition(this.transform);
    }
    
    
    public Vector3 GetWorldPositionOfSlot(string slotName)
    {
        // Uses the bone the slot is attached to, so the result is that bone's world point rather
        // than the centre of the slot's attachment.
        var foundBone = this.skeletonAnimation.skeleton.FindSlot(slotName).Bone;
        return foundBone.GetWorldPosition(this.transform);
    }

    
}
