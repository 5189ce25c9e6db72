/*
 * Keeps only the horizontal and vertical neighbours that the checker reports empty, in the order
 * the coordinate yields them; an empty list means no free cell.
 */
using System;
using System.Collections.Generic;

public class ClockwiseNearHorizontalAndVerticalPlacement : ISpawnPlacement
{
	public List<Coordinate> GetSpawnPositionsInPriorityOrder(Coordinate itemCoordinate,
		Func<int, int, bool> boardEmptynessChecker)
	{
		var list = new List<Coordinate>();

		foreach (var coordinate in itemCoordinate.GetNearHorizontalAndVertical())
		{
			if (boardEmptynessChecker(coordinate.x, coordinate.y))
			{
				list.Add(coordinate);
			}
		}

		return list;
	}
}
