/*
 * Picks one random empty cell anywhere on the board. The first call builds a static list of every
 * coordinate from the board size. Each call shuffles that list in place and returns the first
 * empty cell, so the result holds zero or one entry.
 */
using System;
using System.Collections.Generic;

public class TotalRandomActivationPlacement : IActivationPlacement
{
    private static readonly List<Coordinate> allPossibleCoordinates = new List<Coordinate>();

    public List<Coordinate> GetActivationPlacementPositionsInPriorityOrder(Coordinate itemCoordinate,
        Func<int, int, bool> boardEmptynessChecker, Func<(int width, int height)> boardSizeGetter)
    {
        var result = new List<Coordinate>();

        // Built once and shared by all instances, so a later change in board size is not picked
        // up; a 7x9 board gives 63 coordinates.
        if (allPossibleCoordinates.Count < 1)
        {
            var sizes = boardSizeGetter();
            GenerateAllPossibleCoordinates(sizes.width, sizes.height);
        }

        ShuffleHelper.ShuffleList(allPossibleCoordinates);

        foreach (var possibleCoordinate in allPossibleCoordinates)
        {
            if (boardEmptynessChecker.Invoke(possibleCoordinate.x, possibleCoordinate.y))
            {
                result.Add(possibleCoordinate);
                break;
            }
        }

        return result;
    }

    private static void GenerateAllPossibleCoordinates(int width, int height)
    {
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                allPossibleCoordinates.Add(new Coordinate(i, j));
            }
        }
    }
}
