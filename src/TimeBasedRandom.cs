using System;
using UnityEngine;

/// <summary>
/// We want to use the remaining lifetimes in the time bundles to decide which ones are replaced.
/// The easiest way of course is to rely on UnityEngine.Random. but this would mean that we would have to save its state.
/// WHen we load the game, we would have to either save the seed, or save all rolls.
/// but this would be pointless complexity. We don't need randomness for the remaining lifetimes. We just need rotation.
///
/// Because we don't need actual randomness, we can instead use the clock and the remaining lifetime to decide
/// which ones are replaced first. This will require no remembering, as we can just recalculate it at any time,
/// simply by relying on the clock and the remaining lifetimes of the time bundles. 
///
/// To still have the visual effect of randomness, we just have to make it so that numerals that are right after
/// each other in sequence don't appear next to each other. 
///
/// </summary>
public static class TimeBasedRandom
{
  /// <summary>
  /// The same timestamp and range always give the same result.
  /// </summary>
  public static int Roll(long timestamp, int inclusiveMin, int exclusiveMax)
  {
    System.Random random = GetRandom(timestamp);
    return random.Next(inclusiveMin, exclusiveMax);
  }

  /// <summary>
  /// Seeds System.Random from the timestamp so the roll can be recalculated without saved state.
  /// </summary>
  public static System.Random GetRandom(long timestamp)
  {
    // Map it to an int by keeping only the lower 31 bits of the timestamp.
    int truncatedTimeStamp = (int)(timestamp & 0x7FFFFFFFL);
    return new System.Random(truncatedTimeStamp);
  }
}
