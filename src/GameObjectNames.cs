/// <summary>
/// Holds scene object names as readonly strings, so every lookup by name uses one spelling.
/// </summary>
public static class GameObjectNames
{
    public static readonly string drivewayGate = "DrivewayGate";
    public static readonly string roddyEvent = "RoddyEvent";
    public static readonly string drivewayStatue = "DrivewayStatue";
    public static readonly string gardenRightStatue = "GardenFountain";
}
