/*
 * The tutorial hand on the board: after a delay it shows, again and again, a drag from one board
 * item to another or a tap on one, on the first items of the given types and visibilities. It
 * waits hidden while those items are not there or the board is not shown.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class TutorialHandController : MonoBehaviour
{
    private static readonly float moveDuration = 1f;
    private static readonly float pauseBetweenRepeats = 0.5f;

    public static TutorialHandController singleton;

    public AnimationRunner hand;

    private Coroutine running;
    private int startFrame;

    private void Awake()
    {
        singleton = this;
    }

    private void Start()
    {
        hand.gameObject.SetActive(false);
    }

    public void StartDragging(ItemType from, ItemVisibility fromVisibility, ItemType to, ItemVisibility toVisibility, float delay)
    {
        StopHand();
        startFrame = Time.frameCount;
        running = StartCoroutine(ShowDrag(from, fromVisibility, to, toVisibility, delay));
    }

    public void StopDrag()
    {
        StopEarlierHint();
    }

    public void StartTap(ItemType itemType, ItemVisibility visibility, float delay)
    {
        StopHand();
        startFrame = Time.frameCount;
        running = StartCoroutine(ShowTap(itemType, visibility, delay));
    }

    public void StopTap()
    {
        StopEarlierHint();
    }

    /// <summary>
    /// A stop belongs to a hint shown before it: one started in this frame, as the next event
    /// starts while the last one ends, stays.
    /// </summary>
    private void StopEarlierHint()
    {
        if (startFrame < Time.frameCount)
        {
            StopHand();
        }
    }

    private void StopHand()
    {
        if (running != null)
        {
            StopCoroutine(running);
            running = null;
        }
        hand.gameObject.SetActive(false);
    }

    /// <summary>
    /// The cells of the board's items of that type and visibility, skipping one cell.
    /// </summary>
    private static Coordinate FindItem(ItemType itemType, ItemVisibility visibility, Coordinate skip)
    {
        var board = UnityBoardController.singleton.GetCurrentMergeBoard();
        return board.FindAllItemsOfCertainType(itemType)
            .Where(c => c != skip && board.GetItemAtPosition(c).GetVisibility() == visibility)
            .DefaultIfEmpty(Coordinate.Invalid).First();
    }

    private static Vector3 CellPosition(Coordinate coordinate)
    {
        return UnityBoardController.GetCellScreenPosition(coordinate.x, coordinate.y);
    }

    private IEnumerator ShowDrag(ItemType from, ItemVisibility fromVisibility, ItemType to, ItemVisibility toVisibility, float delay)
    {
        yield return new WaitForSeconds(delay);
        while (true)
        {
            var start = FindItem(from, fromVisibility, Coordinate.Invalid);
            var end = FindItem(to, toVisibility, start);
            if (!UnityBoardController.singleton.BoardIsVisible() || start == Coordinate.Invalid || end == Coordinate.Invalid)
            {
                hand.gameObject.SetActive(false);
                yield return new WaitForSeconds(pauseBetweenRepeats);
                continue;
            }

            hand.gameObject.SetActive(true);
            hand.transform.position = CellPosition(start);
            hand.HandleManualEvent("Drag");
            hand.transform.DOMove(CellPosition(end), moveDuration);
            yield return new WaitForSeconds(moveDuration + pauseBetweenRepeats);
        }
    }

    private IEnumerator ShowTap(ItemType itemType, ItemVisibility visibility, float delay)
    {
        yield return new WaitForSeconds(delay);
        while (true)
        {
            var target = FindItem(itemType, visibility, Coordinate.Invalid);
            bool show = UnityBoardController.singleton.BoardIsVisible() && target != Coordinate.Invalid;
            if (show && !hand.gameObject.activeSelf)
            {
                hand.gameObject.SetActive(true);
                hand.HandleManualEvent("Tap");
            }
            else if (!show)
            {
                hand.gameObject.SetActive(false);
            }

            if (show)
            {
                hand.transform.position = CellPosition(target);
            }
            yield return new WaitForSeconds(pauseBetweenRepeats);
        }
    }
}
