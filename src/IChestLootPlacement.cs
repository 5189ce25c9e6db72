using System;
using System.Collections.Generic;

/// <summary>
/// Orders candidate board cells for chest loot, given emptiness and board-size callbacks.
/// </summary>
public interface IChestLootPlacement
{
    List<Coordinate> GetChestLootPlacementPositionsInPriorityOrder(Coordinate itemCoordinate, Func<int, int, bool> boardEmptynessChecker, Func<(int w, int h)> boardSizeGetter);
}
