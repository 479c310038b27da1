/// <summary>
/// Two look settings: mouse X and Y together, or mouse X alone.
/// </summary>
public enum RotationAxes { MouseXAndY, MouseX }
