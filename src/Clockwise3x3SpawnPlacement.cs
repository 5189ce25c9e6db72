/*
 * Filters the coordinate's clockwise 3x3 neighbours down to those the checker reports empty, in
 * ring order, so the first entry is the preferred spawn cell.
 */
using System;
using System.Collections.Generic;

public class Clockwise3x3SpawnPlacement : ISpawnPlacement
{
	public List<Coordinate> GetSpawnPositionsInPriorityOrder(Coordinate itemCoordinate,
		Func<int, int, bool> boardEmptynessChecker)
	{
		var list = new List<Coordinate>();

		foreach (var coordinate in itemCoordinate.Get3x3AroundClockwise())
		{
			if (boardEmptynessChecker(coordinate.x, coordinate.y))
			{
				list.Add(coordinate);
			}
		}

		return list;
	}
}
