/*
 * Returns the cells of the coordinate's larger clockwise ring that the checker reports empty,
 * keeping ring order as priority; the list is empty when no cell is free.
 */
using System;
using System.Collections.Generic;

public class Clockwise3x3BiggerSpawnPlacement : ISpawnPlacement
{
	public List<Coordinate> GetSpawnPositionsInPriorityOrder(Coordinate itemCoordinate,
		Func<int, int, bool> boardEmptynessChecker)
	{
		var list = new List<Coordinate>();

		foreach (var coordinate in itemCoordinate.Get3x3BiggerAroundClockwise())
		{
			if (boardEmptynessChecker(coordinate.x, coordinate.y))
			{
				list.Add(coordinate);
			}
		}

		return list;
	}
}
