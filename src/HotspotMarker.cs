/*
 * Tags a scene object with the hotspot id and type it stands for.
 */
using UnityEngine;

public class HotspotMarker : MonoBehaviour
{
    public HotspotId uniqueId;

    public HotspotType hotspotType;
}
