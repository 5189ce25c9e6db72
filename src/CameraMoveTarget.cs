/*
 * Tags a scene object with a CameraTargetName value and holds no logic.
 */
using UnityEngine;

public class CameraMoveTarget : MonoBehaviour
{

    public CameraTargetName cameraTargetName;
}
