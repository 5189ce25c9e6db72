/*
 * Decides whether a point lies behind this object by comparing it with a line through the object's
 * position, and applies a sorting order to the object's sprite or Spine mesh. The increasing and
 * decreasing flags pick a rising line, a falling line, both, or a flat one. The behind test and
 * the order setter are independent: the order value always comes from the caller.
 */
using UnityEngine;
using Spine.Unity;

public class SortableObject : MonoBehaviour
{
    public bool increasing = false;
    public bool decreasing = false;
    public float slope = 0.6f;
    public Transform debugTarget;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnDrawGizmosSelected()
    {
    }

    void DrawDebugLine(Vector2 pos, float sourceSlope)
    {
        Vector2 leftLinePoint = GetPointOnLine(pos, sourceSlope, pos.x - 1);
        Vector2 rightLinePoint = GetPointOnLine(pos, sourceSlope, pos.x + 1);
        Gizmos.DrawLine(leftLinePoint, rightLinePoint);
    }

    /// <summary>
    /// Compares the y-intercepts of the two parallel lines through pos and through this object;
    /// e.g. slope 0.6 and pos (2,3) give 3 − 1.2 = 1.8, and an object at (0,1) gives 1, so pos is
    /// above.
    /// </summary>
    bool IsAbove(Vector2 pos, float sourceSlope)
    {
        float yForPoint = GetPointOnLine(pos, sourceSlope, 0).y;
        float yForMe = GetPointOnLine(transform.position, sourceSlope, 0).y;

        return yForPoint > yForMe;
    }

    /// <summary>
    /// Returns the point at x = fraction on the line of the given slope through point, so fraction
    /// 0 yields the y-intercept.
    /// </summary>
    Vector2 GetPointOnLine(Vector2 point, float sourceSlope, float fraction)
    {
        float yIntercept = point.y - sourceSlope * point.x;

        return new Vector2(fraction, (sourceSlope * fraction) + yIntercept);
    }

    public bool IsPointBehind(Vector2 pos)
    {
        bool isBehind = false;

        // With both flags set, the point must be above the rising and the falling line at once, a
        // wedge opening upward over the object; with neither flag, a higher y alone counts as
        // behind.
        if (increasing && decreasing)
        {
            isBehind = IsAbove(pos, slope) && IsAbove(pos, slope * -1);
        }
        else if (increasing)
        {
            isBehind = IsAbove(pos, slope);
        }
        else if (decreasing)
        {
            isBehind = IsAbove(pos, slope * -1);
        }
        else
        {
            isBehind = IsAbove(pos, 0);
        }

        return isBehind;
    }

    public void SetSortOrder(int sortOrder)
    {
        if (this.GetComponent<SpriteRenderer>() != null)
        {
            this.GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
        }
        if (this.GetComponent<SkeletonAnimation>() != null)//just because of the props order group its the same object
        {
            this.GetComponent<MeshRenderer>().sortingOrder = sortOrder;
        }
    }
}
