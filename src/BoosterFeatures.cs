/// <summary>
/// Read-only record of an item's boosting: whether it boosts, which area style picks the target
/// cells, and the multiplier applied.
/// </summary>
public class BoosterFeatures
{
    /// <summary>
    /// Shared default for items that boost nothing, with a neutral factor of 1.
    /// </summary>
    public static readonly BoosterFeatures NoBoost = new BoosterFeatures(false, BoostAreaStyle.NoBoost, 1f);

    public readonly bool doesBoost;
    public readonly BoostAreaStyle boostAreaStyle;
    public readonly float boostFactor;

    public BoosterFeatures(bool boosts, BoostAreaStyle areaStyle, float factor)
    {
        doesBoost = boosts;
        boostAreaStyle = areaStyle;
        boostFactor = factor;
    }
}
