using System;
using System.Collections.Generic;

/// <summary>
/// Orders spawn cells by priority; unlike the other placement contracts, it takes no board-size
/// getter.
/// </summary>
public interface ISpawnPlacement
{
    List<Coordinate> GetSpawnPositionsInPriorityOrder(Coordinate itemCoordinate, Func<int, int, bool> boardEmptynessChecker);
}
