/*
 * Carries the values the player level popup displays: the level, current and required experience,
 * and whether level-up is possible; a negative action returns to the previous menu.
 */
using UnityEngine;

public class PlayerLevelPopupMenuState : IMenuState
{
    public int playerLevel = 1;
    public int currentExperience = 0;
    public int maxExperience = 1;
    public PlayerLevelUpState playerLevelUpState = PlayerLevelUpState.CanNotLevelUp;

    public PlayerLevelPopupMenuState(PlayerLevelUpState playerLevelUpState, int playerLevel, int currentExperience, int maxExperience)
    {
        this.playerLevelUpState = playerLevelUpState;
        this.playerLevel = playerLevel;
        this.currentExperience = currentExperience;
        this.maxExperience = maxExperience;

    }

    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
