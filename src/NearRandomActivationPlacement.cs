/*
 * Finds the nearest empty cells around an item by searching outward ring by ring, then shuffles
 * the nearest hits, so spawns land close but in random order.
 */
using System;
using System.Collections.Generic;

public class NearRandomActivationPlacement : IActivationPlacement
{
    public List<Coordinate> GetActivationPlacementPositionsInPriorityOrder(Coordinate itemCoordinate,
        Func<int, int, bool> boardEmptynessChecker, Func<(int width, int height)> boardSizeGetter)
    {
        var result = new List<Coordinate>();

        var sizes = boardSizeGetter.Invoke();
        // Search limit: a 7x9 board gives 18, so batches run up to index 18×18-2 = 322.
        var maxRange = Math.Max(sizes.width, sizes.height) * 2;
        var startArrayIndex = 0;
        for (int i = 3; i <= maxRange; i++)
        {
            // Each batch ends at i*i-2. i=3 covers indices 0–7 (ring 1), i=4 covers 8–14 and i=5
            // covers 15–23, which finish ring 2. The search stops at the first batch holding any
            // empty cell.
            var finishArrayIndex = i * i - 2;
            for (int j = startArrayIndex; j <= finishArrayIndex; j++)
            {
                var foundCoordinate = FindSpiralCoordinate(j);
                // Offsets can fall off the board, such as x-1 at the left edge. Such cells are
                // left out only if the checker returns false for them.
                if (!boardEmptynessChecker.Invoke(itemCoordinate.x + foundCoordinate.Item1,
                    itemCoordinate.y + foundCoordinate.Item2))
                    continue;
                
                result.Add(new Coordinate(itemCoordinate.x + foundCoordinate.Item1, itemCoordinate.y + foundCoordinate.Item2));
            }
            if (result.Count > 0)
            {
                break;
            }
            else
            {
                startArrayIndex = finishArrayIndex + 1;
            }
        }

        if (result.Count > 1)
        {
            ShuffleHelper.ShuffleList(result);
        }
        
        return result;
    }
    
    /// <summary>
    /// Maps an index to ring offsets and never yields (0,0). Trace: index 0 gives step 1,
    /// stepStartIndex 1 and side 0, so (0,-1). Index 3 gives (1,1), index 7 gives (-1,-1), and
    /// index 8 starts ring 2 at (-1,-2).
    /// </summary>
    public static (int, int) FindSpiralCoordinate(int zeroBasedIndex)
    {
        var n = zeroBasedIndex;
        var step = (int)Math.Floor((Math.Sqrt(n + 1) - 1) / 2) + 1;
        var verticalPointsCount = 8 * step * (step - 1) / 2;
        var twoSideCubeCount = step * 2;
        var stepStartIndex = (n + 1 - verticalPointsCount) % (step * 8);
        (int, int) result = (0, 0);
        switch (stepStartIndex / twoSideCubeCount)
        {
            case 0:
                result = (stepStartIndex - step, -step);
                break;
            case 1:
                result = (step, (stepStartIndex % twoSideCubeCount - step));
                break;
            case 2:
                result = (step - (stepStartIndex % twoSideCubeCount), step);
                break;
            case 3:
                result = (-step, step - (stepStartIndex % twoSideCubeCount));
                break;
        }

        return result;
    }
}
