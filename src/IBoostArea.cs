using System;
using System.Collections.Generic;

/// <summary>
/// Lists coordinates a booster affects, filtered by a validity callback and board-size getter.
/// </summary>
public interface IBoostArea
{
    List<Coordinate> GetAllBoostedCoordinates(Coordinate boosterCoordinate, Func<Coordinate, bool> validBoostTargetChecker, Func<(int w, int h)> boardSizeGetter);
}
