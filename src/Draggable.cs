/*
 * Lets a board item be dragged: it follows the pointer while dragged, and the drop asks the board
 * screen to apply the move, swap or merge. The board screen tells it which cell it stands on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Coordinate startCoordinate = Coordinate.Invalid;
    private bool dragging;

    public void SetStartCoordinate(int x, int y)
    {
        startCoordinate = new Coordinate(x, y);
    }

    public bool IsDragging()
    {
        return dragging;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Only a visible, movable item on a shown board can be picked up.
        dragging = UnityBoardController.singleton != null && UnityBoardController.singleton.CanDragFrom(startCoordinate);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (dragging)
        {
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!dragging)
        {
            return;
        }

        dragging = false;
        UnityBoardController.singleton.DropItem(startCoordinate, UnityBoardController.CalculateCoordinateFromScreenPoint(eventData.position));
    }
}
