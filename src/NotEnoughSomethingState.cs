/*
 * Immutable menu state carrying the missing currency and amount; a negative action returns to the
 * previous menu.
 */
using UnityEngine;

public class NotEnoughSomethingState : IMenuState
{
    public readonly (Currencies currency, int amount) missing;

    public NotEnoughSomethingState((Currencies currency, int amount) missingCurrency)
    {
        missing = missingCurrency;
    }

    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
