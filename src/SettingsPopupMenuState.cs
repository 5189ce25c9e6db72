/*
 * Stateless menu state whose negative action returns to the previous menu.
 */
using UnityEngine;

public class SettingsPopupMenuState : IMenuState
{
    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
