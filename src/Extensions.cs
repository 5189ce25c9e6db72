/*
 * Extension helpers for lists: one sorts transforms by world y, lowest first, and the other
 * shuffles any list in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
    public static void SortByYCoordinate(this List<Transform> list)
    {
        list.Sort((a, b) =>
        {
            Vector2 posA = a.position;
            Vector2 posB = b.position;
            return posA.y.CompareTo(posB.y);
        });
    }
    // One generator for all calls, so shuffles made close together do not repeat.
    private static readonly System.Random rng = new();

    public static void Shuffle<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            // k ranges over 0..n including n itself, so each position may keep its own element
            // (Fisher–Yates).
            int k = rng.Next(n + 1);
            (list[k], list[n]) = (list[n], list[k]);
        }
    }
}
