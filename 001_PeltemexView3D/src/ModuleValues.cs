using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Module-level values behind DevicePresets, PositionModule and SceneDataModule.
/// </summary>
internal static class ModuleValues
{
    /// <summary>
    /// Built-in device (system type) preset names, as the editor stores them (e.g. "ROBOT").
    /// </summary>
    internal static readonly FSharpList<string> KnownNameList =
        ListModule.OfArray(new[] { "ROBOT", "CONVEYOR", "CYLINDER", "PRESS" });

    internal static readonly FSharpSet<string> KnownNames = SetModule.OfList(KnownNameList);

    /// <summary>
    /// Names added at run time by DevicePresets.registerCustomNames.
    /// </summary>
    internal static FSharpSet<string> CustomNames = SetModule.Empty<string>();

    internal static readonly Position ZeroPosition = new Position(0.0, 0.0);

    internal static readonly SceneData EmptySceneData =
        new SceneData(FSharpList<DeviceInfo>.Empty, FSharpList<FlowZone>.Empty);
}
