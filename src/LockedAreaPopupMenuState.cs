/*
 * Carries the player level that LockedAreaPopupMenuSection shows; a negative action returns to the
 * previous menu.
 */
using UnityEngine;

public class LockedAreaPopupMenuState : IMenuState
{
    public int playerLevel = 1;

    public LockedAreaPopupMenuState(int playerLevel)
    {
        this.playerLevel = playerLevel;
    }

    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
