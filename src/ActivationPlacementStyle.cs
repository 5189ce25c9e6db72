/// <summary>
/// Choices for where an item's activation output lands on the board, including none.
/// </summary>
public enum ActivationPlacementStyle
{
    NoActivation,
    Near3x3,
    TotalRandomSpot,
    NearRandomSpot
}
