/*
 * Picks items by weighted odds. SetOddsList stores the weights and their total, and GetNextItem
 * draws from one fixed-seed Random shared by every instance and subclass.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class ManualSpawnRandomItem : IActivationSpawn
{
    private static readonly Random rng = new Random(2047);

    private List<(ItemType, int)> odds;

    private int totalOdds;

    public ManualSpawnRandomItem()
    {
        
    }
    
    public ManualSpawnRandomItem(List<(ItemType, int)> oddsList)
    {
        this.SetOddsList(oddsList);
    }
    
    public void SetOddsList(List<(ItemType, int)> oddsList)
    {
        this.odds = oddsList;
        this.totalOdds = 0;
        foreach (var odd in oddsList)
            this.totalOdds += odd.Item2;
    }

    /// <summary>
    /// Draws in [0, totalOdds) and subtracts weights in list order until the value goes negative.
    /// With weights 60/20/20, a roll of 75 → 15 → -5 picks the second entry. SetOddsList must run
    /// first; an empty list yields None.
    /// </summary>
    public virtual ItemType GetNextItem()
    {
        var rngNumber = rng.Next(0, this.totalOdds);
        
        foreach (var odd in this.odds)
        {
            rngNumber -= odd.Item2;
            if (rngNumber < 0)
                return odd.Item1;
        }
        
        return ItemType.None;
    }

    public virtual int HowManyToSpawnAtOnce()
    {
        return 1;
    }
}
