/*
 * Serialized data for a debris group: an ordered list of items, each pairing a target with an
 * action, a delay and Spine names.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DebrisItem
{
    public GameObject target;
    public DebrisAction action;
    public float delayBeforeNext;
    public string spineEventName;
    public string spineTrackName;
    public string spineAnimationEndStateName;
}

public class DebrisDefinition : MonoBehaviour
{
    public List<DebrisItem> debrisItems;
}
