using UnityEngine;

/// <summary>
/// Maps total experience to a player level; the top level in the table is 12.
/// </summary>
public static class PlayerLevelProgression
{
    /// <summary>
    /// Constant for each element of this array is the currentLevel - 1:
    /// So to get the required experience for level 12, access: experienceRequiredToLevelUp[11]
    /// </summary>
    private static readonly int[] experienceRequiredToLevelUp = new int[]
    {
        6, // 2
        9, // 3
        17, // 4
        44, // 5
        130, // 6
        284, // 7
        292, // 8
        408, // 9
        556, // 10
        739, // 11
        963, // 12
    };

    /// <summary>
    /// Index is playerLevel - 1, so level 1 reads 6, the amount needed to reach level 2. Past the
    /// table it returns int.MaxValue so no further level-up is possible; a level below 1 throws.
    /// </summary>
    public static int GetExperienceRequiredToLevelUp(int playerLevel)
    {
        if(playerLevel - 1 >= experienceRequiredToLevelUp.Length)
        {
            return int.MaxValue;
        }

        return experienceRequiredToLevelUp[playerLevel - 1];
    }

    /// <summary>
    /// Scans from the highest threshold down and returns the first one reached; index i means level
    /// i + 2. Example: 300 experience passes 292 at index 6, giving level 8.
    /// </summary>
    public static int GetPlayerLevelByExperience(int experience)
    {
        for(int levelIndex = experienceRequiredToLevelUp.Length - 1; levelIndex >= 0; --levelIndex)
        {
            if(experience >= experienceRequiredToLevelUp[levelIndex])
            {
                return levelIndex + 2;
            }
        }

        // Experience below 6, including negative values, stays at level 1.
        return 1;
    }
}
