/*
 * Decay settings for an item: its lifetime in milliseconds and what it becomes.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemDecayBehaviour
{
  [Tooltip("How long it takes for this item to decay.")]
  public long lifetimeInMilliseconds;
  [Tooltip("What this item turns into once it decays.")]
  public ByProduct[] decayProducts;
}
