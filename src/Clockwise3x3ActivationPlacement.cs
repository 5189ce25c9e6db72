/*
 * Lists the empty cells around an item in the order Get3x3AroundClockwise yields them. Board size
 * is ignored, and a full neighbourhood returns an empty list.
 */
using System;
using System.Collections.Generic;

public class Clockwise3x3ActivationPlacement : IActivationPlacement
{
    public List<Coordinate> GetActivationPlacementPositionsInPriorityOrder(Coordinate itemCoordinate,
        Func<int, int, bool> boardEmptynessChecker, Func<(int width, int height)> boardSizeGetter)
    {
        var result = new List<Coordinate>();
        
        foreach (var coordinate in itemCoordinate.Get3x3AroundClockwise())
        {
            if (boardEmptynessChecker.Invoke(coordinate.x, coordinate.y))
            {
                result.Add(coordinate);
            }
        }
        
        return result;
    }
}
