/*
 * On start, hands the map camera its limits: first the x of the top-left and bottom-right markers,
 * then their y values.
 */
using System;
using UnityEngine;
using Object = System.Object;

public class MansionHandler : MonoBehaviour
{
    public GameObject topLeftMarker;
    public GameObject botRightMarker;

    private void Start()
    {
        MapCamera.SetBounds(topLeftMarker.transform.position.x, botRightMarker.transform.position.x, topLeftMarker.transform.position.y, botRightMarker.transform.position.y);
    }
}
