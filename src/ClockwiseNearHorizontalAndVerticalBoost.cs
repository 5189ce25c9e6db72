/*
 * Returns the booster's neighbouring cells that the checker accepts as boost targets, in the order
 * GetNearHorizontalAndVertical yields them.
 */
using System;
using System.Collections.Generic;

public class ClockwiseNearHorizontalAndVerticalBoost : IBoostArea
{
    public List<Coordinate> GetAllBoostedCoordinates(Coordinate boosterCoordinate, Func<Coordinate, bool> validBoostTargetChecker, Func<(int w, int h)> boardSizeGetter)
    {
        var coords = new List<Coordinate>();
        foreach (var item in boosterCoordinate.GetNearHorizontalAndVertical())
        {
            // Rejected cells are left out, so the list can be empty when no neighbour qualifies.
            if (validBoostTargetChecker(item))
                coords.Add(item);
        }
        return coords;
    }
}
