/// <summary>
/// Shapes of board area a booster item affects; NoBoost affects none.
/// </summary>
public enum BoostAreaStyle
{
    NoBoost,
    NearHorizontalAndVertical,
    Near3x3,
    Near3x3Bigger
}
