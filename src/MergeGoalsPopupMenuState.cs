/*
 * Holds the data a merge goal popup shows: parallel arrays of goal items, levels and needed
 * amounts, plus the hotspot, title key and reward item.
 */
using System;
using UnityEngine;

public class MergeGoalsPopupMenuState : IMenuState
{
    /// <summary>
    /// Index i of goalsToShow, levelsToShow and amountsToShow describes the same goal.
    /// </summary>
    public ItemType[]       goalsToShow;
    public int[]            levelsToShow;
    public int[]            amountsToShow;
    public HotspotId        hotspotId;
    public string           titleId;
    public ItemType         rewardItem;

    /// <summary>
    /// There must be equal amount of goals, levels and amounts
    /// </summary>
    public MergeGoalsPopupMenuState(string titleId, ItemType[] goals, int[] levels, int[] amounts, HotspotId hotspot, ItemType rewardItem)
    {
        // These checks exist only in this constructor; empty, null or unequal arrays throw
        // ArgumentException.
        if(goals == null || goals.Length < 1)
        {
            throw new ArgumentException("There must be goals!");
        }

        if(levels == null || levels.Length < 1)
        {
            throw new ArgumentException("There must be levels!");
        }

        if (amounts == null || amounts.Length < 1)
        {
            throw new ArgumentException("There must be amounts!");
        }

        if(goals.Length != amounts.Length || goals.Length != levels.Length)
        {
            throw new ArgumentException("There must be equal amount of goals, levels and amounts!");
        }

        goalsToShow     = goals;
        levelsToShow    = levels;
        amountsToShow   = amounts;

        hotspotId = hotspot;
        this.titleId = titleId;
        this.rewardItem = rewardItem;
    }

    /// <summary>
    /// Takes items and amounts from the hotspot's goal definition without the checks above. It
    /// stores those arrays themselves and derives each level from the item's definition, so
    /// levelsToShow always matches goalsToShow in length.
    /// </summary>
    public MergeGoalsPopupMenuState(string titleId, HotspotMergeGoalNeededItems mergeGoalDefinition, HotspotId hotspot, ItemType rewardItem)
    {
        goalsToShow = mergeGoalDefinition.items;

        int itemsCount = mergeGoalDefinition.items.Length;
        levelsToShow = new int[itemsCount];

        for (int i = 0; i < itemsCount; i++)
        {
            levelsToShow[i] = ItemDefinitions.Get(mergeGoalDefinition.items[i]).levelNumber;
        }

        amountsToShow = mergeGoalDefinition.amounts;

        hotspotId = hotspot;
        this.titleId = titleId;
        this.rewardItem = rewardItem;
    }

    public bool ReturnToPreviousMenuOnNegative()
    {
        return true;
    }
}
