/*
 * Exposes preset and custom device name sets, both held in ModuleValues. registerCustomNames folds
 * the given names into the current custom set through the shared AddName closure, then stores the
 * result back.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Device name presets.
/// </summary>
public static class DevicePresets
{
    public static FSharpSet<string> KnownNames => ModuleValues.KnownNames;

    internal static FSharpList<string> KnownNameList => ModuleValues.KnownNameList;

    public static FSharpSet<string> CustomNames
    {
        get => ModuleValues.CustomNames;
        set => ModuleValues.CustomNames = value;
    }

    public static void registerCustomNames(System.Collections.Generic.IEnumerable<string> names)
    {
        // The fold starts from the current custom set, so names registered earlier are kept. A
        // name that is already present adds nothing, and an empty input leaves the set unchanged.
        CustomNames = SeqModule.Fold<string, FSharpSet<string>>(
            AddName.Instance,
            CustomNames,
            names);
    }

    [System.Serializable]
    internal sealed class AddName : OptimizedClosures.FSharpFunc<FSharpSet<string>, string, FSharpSet<string>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddName() { }
        public override FSharpSet<string> Invoke(FSharpSet<string> s, string n)
        {
            return s.Add(n);
        }

        internal static readonly AddName Instance = new AddName();
    }
}
