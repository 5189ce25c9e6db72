/// <summary>
/// Named spots the camera can move to; None, value 0, means no target.
/// </summary>
public enum CameraTargetName
{
    None,
    GrandmasHouse,
    Gate,
    MansionOverview,
    Garage,
    DrivewayTrash1,
    RoddyFirstAppearance,
    DrivewayRemoveGrass
}
