/*
 * Picks one random empty board cell for chest loot. A static list of every coordinate is built
 * from the board size on first use, reshuffled in place on each call, then scanned for the first
 * cell the emptiness checker accepts.
 */
using System;
using System.Collections.Generic;

public class TotalRandomChestLootPlacement : IChestLootPlacement
{
    private static readonly List<Coordinate> allPossibleCoordinates = new List<Coordinate>();
    public List<Coordinate> GetChestLootPlacementPositionsInPriorityOrder(Coordinate itemCoordinate, Func<int, int, bool> boardEmptynessChecker, Func<(int w, int h)> boardSizeGetter)
    {
        var coords = new List<Coordinate>();
        // The static list is filled only once, so the board size read on the first call holds for
        // all later calls and instances.
        if (allPossibleCoordinates.Count < 1)
        {
            var size = boardSizeGetter();
            GenerateAllPossibleCoordinates(size.w, size.h);
        }
        ShuffleHelper.ShuffleList(allPossibleCoordinates);
        foreach (var item in allPossibleCoordinates)
        {
            if ( boardEmptynessChecker(item.x, item.y) )
            {
                coords.Add(item);
                // Only one cell is taken; when no cell is empty the returned list is empty.
                break;
            }
        }

        return coords;
    }

    private static void GenerateAllPossibleCoordinates(int width, int height)
    {
        for (int w = 0; w < width; w++)
        {
            for (int h = 0; h < height; h++)
            {
                allPossibleCoordinates.Add(new Coordinate(w, h));
            }
        }
    }
}
