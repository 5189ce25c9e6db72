using UnityEngine;

/// <summary>
/// Draws an editor icon at a hotspot's position while the object is selected in the Scene view.
/// </summary>
public class HotspotEditorGizmo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDrawGizmosSelected()
    {
        // The icon file is looked up by name in the project's Gizmos folder; the last argument
        // lets it scale with distance.
        Gizmos.DrawIcon(transform.position, "hotspot_gizmo.png", true);
    }
}
