/*
 * Shuffles lists in place using one shared Random with a fixed seed, so the sequence of shuffles
 * repeats from each program start.
 */
using System.Collections.Generic;


public static class ShuffleHelper
{
    private static readonly System.Random rng = new System.Random(13331);

    // Fisher-Yates shuffle
    public static void ShuffleList <T>(List<T> listToShuffle)
    {
        int n = listToShuffle.Count;
        for (int i = 0; i < (n - 1); ++i)
        {
            // r may equal i, so an element can stay where it is.
            int r = rng.Next(i, n);
            T t = listToShuffle[i];
            listToShuffle[i] = listToShuffle[r];
            listToShuffle[r] = t;
        }
    }
}
