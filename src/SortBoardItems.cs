/*
 * Reorders board item transforms so that later siblings draw on top. Items with draw order 0 go
 * last, row by row, and then every other item is moved after all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SortBoardItems
{
	/// <summary>
	/// Reused between calls and cleared at the start of each.
	/// </summary>
	private static readonly List<BoardItemHandler> overOthers = new List<BoardItemHandler>();

	public static void SetUiOrder(BoardItemHandler[,] slots)
	{
		overOthers.Clear();
		var xcells = slots.GetLength(0);
		var yCells = slots.GetLength(1);

		for (int y = 0; y < yCells; y++)
		{
			for (int x = 0; x < xcells; x++)
			{
				var handler = slots[x, y];
				if (handler != null)
				{
					if (handler.GetBoardDrawOrder() == BoardDrawOrder.Normal)
					{
						handler.transform.SetAsLastSibling();
					}
					else
					{
						overOthers.Add(handler);
					}
				}
			}
		}

		foreach (var transform in overOthers)
		{
			transform.transform.SetAsLastSibling();
		}
	}
}
