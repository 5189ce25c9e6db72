/*
 * Ties a debris group to a hotspot; None leaves the group unregistered.
 */
using UnityEngine;

public class DebrisToHotspotBinder : MonoBehaviour
{
	public HotspotId hotspotId = HotspotId.None;
}
