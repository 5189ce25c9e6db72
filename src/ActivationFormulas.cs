/*
 * Maps each placement style to its strategy. NoActivation maps to null, so callers must check the
 * result; the other strategies are single shared instances.
 */
using System.Collections.Generic;

public static class ActivationFormulas
{
    public static readonly Dictionary<ActivationPlacementStyle, IActivationPlacement> formulas =
        new Dictionary<ActivationPlacementStyle, IActivationPlacement>()
        {
            { ActivationPlacementStyle.NoActivation, null },
            { ActivationPlacementStyle.Near3x3, new Clockwise3x3ActivationPlacement() },
            { ActivationPlacementStyle.NearRandomSpot, new NearRandomActivationPlacement() },
            { ActivationPlacementStyle.TotalRandomSpot, new TotalRandomActivationPlacement() },
        };
}
