/*
 * The merge board screen. It owns the garage board that PlayerDataManager keeps and knows the
 * board's size, which is fixed for the garage: 7 cells wide and 9 high.
 */
using UnityEngine;

public class UnityBoardController : MonoBehaviour
{
    private static readonly int boardSizeX = 7;
    private static readonly int boardSizeY = 9;

    public static UnityBoardController singleton;

    public static int GetCurrentBoardSizeX()
    {
        return boardSizeX;
    }

    public static int GetCurrentBoardSizeY()
    {
        return boardSizeY;
    }

    public MergeBoard GetCurrentMergeBoard()
    {
        return PlayerDataManager.garageMergeBoard;
    }
}
