/*
 * Maps each boost area style to the object that finds its target cells; NoBoost maps to null, so a
 * lookup for it yields no calculator.
 */
using System.Collections.Generic;

public static class BoostFormulas
{
    public static readonly Dictionary<BoostAreaStyle, IBoostArea> formulas =
        new Dictionary<BoostAreaStyle, IBoostArea>()
        {
            {BoostAreaStyle.NoBoost, null },
            {BoostAreaStyle.NearHorizontalAndVertical, new ClockwiseNearHorizontalAndVerticalBoost() },
        };
}
