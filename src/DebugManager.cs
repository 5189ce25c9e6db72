/*
 * Developer helpers for the board, found by AutoPlayer.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
    /// <summary>
    /// Puts a new visible item into the board's first empty cell, if there is one.
    /// </summary>
    public void AddNewItemToBoard(ItemType itemType)
    {
        var board = UnityBoardController.singleton.GetCurrentMergeBoard();
        var emptySlot = board.FindFirstEmptySlot();
        if (emptySlot == Coordinate.Invalid)
        {
            CLog.Warning($"No room on the board for {itemType}");
            return;
        }

        board.SetItemAtPosition(emptySlot, ItemFactory.CreateItem(itemType, Timer.GetCurrentTimeInUnixMilliseconds(), ItemVisibility.Visible, false));
        UnityBoardController.singleton.ReconstructBoard();
    }
}
