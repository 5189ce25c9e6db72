using System;
using System.Collections.Generic;

/// <summary>
/// Orders candidate board cells for activation output, using callbacks for cell emptiness and board
/// size.
/// </summary>
public interface IActivationPlacement
{
    List<Coordinate> GetActivationPlacementPositionsInPriorityOrder(Coordinate itemCoordinate, Func<int, int, bool> boardEmptynessChecker, Func<(int width, int height)> boardSizeGetter);
}
