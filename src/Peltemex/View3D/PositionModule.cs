namespace Peltemex.View3D;

/// <summary>
/// Position helpers.
/// </summary>
public static class PositionModule
{
    /// <summary>
    /// The zero position.
    /// </summary>
    public static Position zero => ModuleValues.ZeroPosition;
}
