/// <summary>
/// Zoom presets the camera can use, with None as value 0.
/// </summary>
public enum CameraZoomTarget
{
    None,
    Default,
    Wide,
    Garage
}
