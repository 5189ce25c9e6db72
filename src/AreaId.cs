/// <summary>
/// Identifies estate areas; None, value 0, stands for no area.
/// </summary>
public enum AreaId
{
    None,
    Driveway,
    Garden
}
