/*
 * Drives an orthographic camera over a 2D map. Each frame, unless input is disabled, it first
 * applies leftover pan momentum and then reads either touch or mouse input. Drags move the camera
 * by the pointer delta in viewport units, scaled by per-axis factors taken from the current
 * orthographic size, and the result is clamped to static bounds. Every zoom change must be
 * followed by CalculateSpeedFactorsAtZoomLevel so those factors match the new size. Input stays
 * off until AllowInput is called.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class MapCamera : MonoBehaviour
{
    /// <summary>
    /// Multiplies viewport offsets, where 1 is a full screen width or height, so a full-width drag
    /// moves PanSpeed * xSpeedFactor world units.
    /// </summary>
    private static readonly float PanSpeed = 40f;
    private static readonly float ZoomSpeedTouch = 0.019f;
    private static readonly float ZoomSpeedMouse = 0.5f;
    /// <summary>
    /// Each bounds array holds {min, max}; readonly only fixes the array reference, so SetBounds
    /// can overwrite the elements for all instances.
    /// </summary>
    private static readonly float[] BoundsX = new float[] { -10f, 5f };
    private static readonly float[] BoundsY = new float[] { -18f, -4f };
    private static readonly float[] ZoomBounds = new float[] { 4f, 11f };
    /// <summary>
    /// Index 0 is the speed factor at ZoomBounds[0] and index 1 at ZoomBounds[1];
    /// CalculateSpeedFactorsAtZoomLevel interpolates between them.
    /// </summary>
    private static readonly float[] XSpeedAtZoomLevels = new float[] { 0.11f, 0.313f };
    private static readonly float[] YSpeedAtZoomLevels = new float[] { 0.2f, 0.552f };
    private static readonly Dictionary<CameraZoomTarget, float> zoomTargets = new Dictionary<CameraZoomTarget, float>()
    {
        { CameraZoomTarget.Default, 4.9f },
        { CameraZoomTarget.Wide, 10.1f },
        { CameraZoomTarget.Garage, 5.6f }
    };

    private Camera cam;

    private Vector3 panVelocity = Vector3.zero;
    private Vector3 lastPanPosition;
    private int panFingerId; // Touch mode only

    private bool wasZoomingLastFrame; // Touch mode only
    private Vector2[] lastZoomPositions; // Touch mode only

    private bool isVelocityPanning;
    private bool mouseOrTouchStarted;

    private bool disableInput = true;

    // Factors in the 2D map reaching the stage edge 
    // will make resizing the map horizontal and vertical
    // seem uneven. This is mitigated by adjusting the 
    // pan speed by zoom level.
    private float xSpeedFactor = 1f;
    private float ySpeedFactor = 1f;

	void Awake()
    {
        cam = GetComponent<Camera>();
    }

    public static MapCamera singleton;
    void Start()
    {
        // Awake has already set cam, which ZoomToDefault needs.
        singleton = this;
        // The Map Camera must always start at the default zoom.
        ZoomToDefault();
    }

	void Update()
    {
        if (disableInput)
        {
            return;
        }

        #region Velocity Panning

        if (isVelocityPanning)
        {
            // Momentum reuses PanCamera by passing a new pointer position of last position plus
            // velocity, and PanCamera then stores it as the new last position.
            PanCamera(lastPanPosition + panVelocity);

            // Starting from a 20 pixel velocity, the decay gives 20, 18, 16.2 and so on, and the
            // pan stops after about 29 frames, once the length falls under 1 pixel.
            panVelocity = panVelocity * 0.9f;
            if (panVelocity.sqrMagnitude < 1)
            {
                isVelocityPanning = false;
            }
        }

        #endregion

        // WebGL builds always take the mouse path, even on touch devices.
        if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer)
        {
            HandleTouch();
        }
        else
        {
            HandleMouse();
        }
    }

    private void HandleTouch()
    {
        switch (Input.touchCount)
        {
            case 1:
                {
                    // Resetting here makes the next pinch record a fresh finger pair instead of
                    // comparing against a stale one.
                    wasZoomingLastFrame = false;
                    Touch first = Input.GetTouch(0);
                    if (first.phase == TouchPhase.Began)
                    {
                        // A touch stops the map, so a tap without a drag leaves no momentum.
                        isVelocityPanning = false;
                        panVelocity = Vector3.zero;
                        lastPanPosition = first.position;
                        panFingerId = first.fingerId;
                        mouseOrTouchStarted = true;
                    }
                    else if (first.fingerId == panFingerId && first.phase == TouchPhase.Moved && mouseOrTouchStarted)
                    {
                        // This is computed before PanCamera overwrites lastPanPosition, so it
                        // holds this frame's drag delta, which the Ended branch keeps as momentum.
                        panVelocity = new Vector3(first.position.x, first.position.y) - lastPanPosition;
                        PanCamera(first.position);
                    }
                    else if(first.fingerId == panFingerId && first.phase == TouchPhase.Ended && mouseOrTouchStarted)
                    {
                        isVelocityPanning = true;
                        mouseOrTouchStarted = false;
                    }
                    break;
                }
            case 2:
                {
                    Vector2[] newPositions = new Vector2[]
                    {
                        Input.GetTouch (0).position,
                        Input.GetTouch (1).position
                    };
                    // A pinch ends the pan, so the finger left on the screen pans only after a
                    // new touch.
                    mouseOrTouchStarted = false;
                    // The first pinch frame only records a baseline, and zooming starts on the
                    // next frame.
                    if (!wasZoomingLastFrame)
                    {
                        lastZoomPositions = newPositions;
                        wasZoomingLastFrame = true;
                    }
                    else
                    {
                        float newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
                        float oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
                        // Spreading the fingers from 300 to 320 pixels gives an offset of 20, and
                        // ZoomCamera then shrinks the size by 20 * 0.019 = 0.38, which zooms in.
                        float offset = newDistance - oldDistance;

                        ZoomCamera(offset, ZoomSpeedTouch);

                        lastZoomPositions = newPositions;
                    }
                    break;
                }
            // Covers zero touches and three or more.
            default:
                {
                    wasZoomingLastFrame = false;
                    break;
                }
        }
    }

    private void HandleMouse()
    {
        if(Input.GetMouseButtonDown(0))
        {
            isVelocityPanning = false;
            lastPanPosition = Input.mousePosition;
            mouseOrTouchStarted = true;
        }
        else if(Input.GetMouseButton(0) && mouseOrTouchStarted)
        {
            PanCamera(Input.mousePosition);
        }
        else if(Input.GetMouseButtonUp(0) && mouseOrTouchStarted)
        {
            isVelocityPanning = true;
            // lastPanPosition was set by the last held-frame pan, so the momentum is only the
            // movement since that frame.
            panVelocity = Input.mousePosition - lastPanPosition;
            mouseOrTouchStarted = false;
        }

        float scroll = Input.GetAxis("Mouse ScrollWheel");

        // This runs every frame; ZoomCamera ignores a zero offset. A scroll of 0.1 gives an offset
        // of 0.5 and a size change of 0.25.
        ZoomCamera(scroll * 5, ZoomSpeedMouse);
    }

    private void PanCamera(Vector3 newPanPosition)
    {
        // Old minus new makes the map follow the pointer: dragging right moves the camera left.
        Vector3 offset = cam.ScreenToViewportPoint(lastPanPosition - newPanPosition);

        Vector3 move = new Vector3(offset.x * PanSpeed * xSpeedFactor, offset.y * PanSpeed * ySpeedFactor, 0);

        transform.Translate(move, Space.World);

        // Clamp camera position
        Vector3 position = transform.position;
        position.x = Mathf.Clamp(transform.position.x, BoundsX[0], BoundsX[1]);
        position.y = Mathf.Clamp(transform.position.y, BoundsY[0], BoundsY[1]);
        transform.position = position;

        lastPanPosition = newPanPosition;
    }

    public void MoveToWorldPosition(Vector3 worldPosition)
    {
        // Z is forced to 0, and this jump is not clamped to BoundsX or BoundsY.
        transform.position = ZeroZ(worldPosition);
    }

    public void MoveToWorldPositionAndDelayBeforeContinue(Vector3 worldPosition, float delayInSeconds, Action callback)
    {
        MoveToWorldPosition(worldPosition);
        StartCoroutine(WaitAndInvokeCallback(delayInSeconds, callback));
    }

    private IEnumerator WaitAndInvokeCallback(float waitTime, Action callback)
    {
        yield return new WaitForSeconds(waitTime);
        callback();
    }

    public void ScrollToCameraTarget(CameraTargetName cameraTargetName, Action callback)
    {
        Vector3 worldPosition = UniversalPositionFinder.singleton.FindCameraTargetWithName(cameraTargetName);
        ScollToWorldPosition(worldPosition, callback);
    }

    public void ScollToWorldPosition(Vector3 worldPosition, Action callback)
    {
        // A one-second DOTween move that skips the pan bounds; the callback runs when the tween
        // completes.
        transform.DOMove(ZeroZ(worldPosition), 1).OnComplete(() => { callback(); });
    }

    private void ZoomCamera(float offset, float speed)
    {
        if (offset == 0)
        {
            return;
        }

        // Subtracting makes a positive offset zoom in. The result is kept within 4 to 11 units.
        cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - (offset * speed), ZoomBounds[0], ZoomBounds[1]);
        CalculateSpeedFactorsAtZoomLevel();
    }

    public void ZoomToDefault()
    {
        cam.orthographicSize = zoomTargets[CameraZoomTarget.Default];
        CalculateSpeedFactorsAtZoomLevel();
    }

    public void TweenZoomTo(CameraZoomTarget cameraZoomTarget)
    {
        if (cameraZoomTarget == CameraZoomTarget.None)
        {
            return;
        }

        float target = zoomTargets[cameraZoomTarget];
        // The speed factors are recomputed only when the 0.75 second tween completes, so panning
        // during the tween uses the old factors.
        DOTween.To(new DOGetter<float>(() => { return cam.orthographicSize; }),
                   new DOSetter<float>((float x) => cam.orthographicSize = x),
                   target, 
                   0.75f).OnComplete(() =>
        {
            CalculateSpeedFactorsAtZoomLevel();
        });
    }

    /// <summary>
    /// yTop becomes the maximum and yBottom the minimum, so callers must pass the larger y as yTop.
    /// </summary>
    public static void SetBounds(float xLeft, float xRight, float yTop, float yBottom)
    {
        BoundsX[0] = xLeft;
        BoundsX[1] = xRight;
        BoundsY[0] = yBottom;
        BoundsY[1] = yTop;
    }

    private static Vector3 ZeroZ(Vector3 input)
    {
        return new Vector3(input.x, input.y, 0);
    }

    public void AllowInput()
    {
        // Clearing the flag stops a press that began while input was disabled from being treated
        // as a pan or release.
        mouseOrTouchStarted = false;
        disableInput = false;
    }

    public void DisableInput()
    {
        disableInput = true;
    }

    private void CalculateSpeedFactorsAtZoomLevel()
    {
        // t is 0 at the smallest size and 1 at the largest, and it is not clamped. At the default
        // size of 4.9, t is 0.9 / 7 ≈ 0.129, giving xSpeedFactor ≈ 0.136 and ySpeedFactor ≈ 0.245.
        float t = (cam.orthographicSize - ZoomBounds[0]) / (ZoomBounds[1] - ZoomBounds[0]);

        float xSpeedDelta = XSpeedAtZoomLevels[1] - XSpeedAtZoomLevels[0];
        xSpeedFactor = XSpeedAtZoomLevels[0] + (t * xSpeedDelta);

        float ySpeedDelta = YSpeedAtZoomLevels[1] - YSpeedAtZoomLevels[0];
        ySpeedFactor = YSpeedAtZoomLevels[0] + (t * ySpeedDelta);
    }

    public Vector2 GetCameraPosition()
    {
        // The implicit Vector3-to-Vector2 conversion drops z.
        return transform.position;
    }
}
