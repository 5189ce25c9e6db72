/*
 * Settings for whether an item can be activated, what activating it outputs, and its cycle.
 */
using System;

[Serializable]
public class ItemActivationBehaviour
{
  public bool activable;
  public ByProduct[] activationOutputItems;
  public IActivationCycle activationCycle;
}
