using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Module-level values behind DevicePresets, PositionModule and SceneDataModule.
/// </summary>
internal static class ModuleValues
{
    /// <summary>
    /// Built-in device preset names: the one system type the editor names, its default "ROBOT".
    /// </summary>
    internal static readonly FSharpList<string> KnownNameList =
        ListModule.OfArray(new[] { "ROBOT" });

    internal static readonly FSharpSet<string> KnownNames = SetModule.OfList(KnownNameList);

    /// <summary>
    /// Names added at run time by DevicePresets.registerCustomNames.
    /// </summary>
    internal static FSharpSet<string> CustomNames = SetModule.Empty<string>();

    internal static readonly Position ZeroPosition = new Position(0.0, 0.0);

    internal static readonly SceneData EmptySceneData =
        new SceneData(FSharpList<DeviceInfo>.Empty, FSharpList<FlowZone>.Empty);
}
