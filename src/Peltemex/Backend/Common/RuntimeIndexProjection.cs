/*
 * Holds one runtime index projection as a mutable record. It carries session and model identity, a
 * generation number and a mode string. It also holds arrays of GUID names, GUID references and
 * GUID lists, plus plain string arrays of token source and sink GUIDs. Each value lives in an
 * internal, debugger-hidden field and is exposed through a same-named public property with get and
 * set. CompilationMapping field indexes 0 to 10 fix the declared order. A projection can be built
 * whole through the eleven-argument constructor, or empty and then filled through setters, which
 * CLIMutable allows.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Diagnostics;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
[global::Microsoft.FSharp.Core.CLIMutable]
[global::System.Serializable]
public sealed partial class RuntimeIndexProjection : IEquatable<RuntimeIndexProjection>, System.Collections.IStructuralEquatable, IComparable<RuntimeIndexProjection>, System.IComparable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// Equals reads this field directly. DebuggerBrowsable Never keeps the debugger from listing
    /// it, so the value shows once, under SessionId.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string sessionId;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string SessionId { [DebuggerNonUserCode] get => this.sessionId; [DebuggerNonUserCode] set => this.sessionId = value; }

    /// <summary>
    /// This is the second field that the equality code compares inline with an ordinal string
    /// check.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string modelHash;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string ModelHash { [DebuggerNonUserCode] get => this.modelHash; [DebuggerNonUserCode] set => this.modelHash = value; }

    /// <summary>
    /// A plain int, so a projection built with the parameterless constructor has generation 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int generation;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public int Generation { [DebuggerNonUserCode] get => this.generation; [DebuggerNonUserCode] set => this.generation = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string mode;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string Mode { [DebuggerNonUserCode] get => this.mode; [DebuggerNonUserCode] set => this.mode = value; }

    /// <summary>
    /// Holds whatever array reference the constructor or setter was given. No copy is made, so
    /// later changes the caller makes to that array show through WorkNames.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidName[] workNames;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public RuntimeGuidName[] WorkNames { [DebuggerNonUserCode] get => this.workNames; [DebuggerNonUserCode] set => this.workNames = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidName[] workSystemNames;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public RuntimeGuidName[] WorkSystemNames { [DebuggerNonUserCode] get => this.workSystemNames; [DebuggerNonUserCode] set => this.workSystemNames = value; }

    /// <summary>
    /// workFlowGuids and callWorkGuids share the RuntimeGuidRef element type, while workCallGuids
    /// below holds RuntimeGuidList elements instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidRef[] workFlowGuids;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public RuntimeGuidRef[] WorkFlowGuids { [DebuggerNonUserCode] get => this.workFlowGuids; [DebuggerNonUserCode] set => this.workFlowGuids = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidRef[] callWorkGuids;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public RuntimeGuidRef[] CallWorkGuids { [DebuggerNonUserCode] get => this.callWorkGuids; [DebuggerNonUserCode] set => this.callWorkGuids = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidList[] workCallGuids;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public RuntimeGuidList[] WorkCallGuids { [DebuggerNonUserCode] get => this.workCallGuids; [DebuggerNonUserCode] set => this.workCallGuids = value; }

    /// <summary>
    /// The token source and sink sets are bare string arrays, unlike the RuntimeGuid element types
    /// used by the fields above.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string[] tokenSourceGuids;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public string[] TokenSourceGuids { [DebuggerNonUserCode] get => this.tokenSourceGuids; [DebuggerNonUserCode] set => this.tokenSourceGuids = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string[] tokenSinkGuids;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public string[] TokenSinkGuids { [DebuggerNonUserCode] get => this.tokenSinkGuids; [DebuggerNonUserCode] set => this.tokenSinkGuids = value; }

    /// <summary>
    /// DynamicDependency keeps every public and non-public field and property of this type when the
    /// app is trimmed, so members reached only by reflection survive.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Backend.Common.RuntimeIndexProjection))]
    public RuntimeIndexProjection(string sessionId, string modelHash, int generation, string mode, Peltemex.Backend.Common.RuntimeGuidName[] workNames, Peltemex.Backend.Common.RuntimeGuidName[] workSystemNames, Peltemex.Backend.Common.RuntimeGuidRef[] workFlowGuids, Peltemex.Backend.Common.RuntimeGuidRef[] callWorkGuids, Peltemex.Backend.Common.RuntimeGuidList[] workCallGuids, string[] tokenSourceGuids, string[] tokenSinkGuids)
    {
        // Each argument is assigned exactly as given, with no null checks and no array copies. A
        // null array stays null, and an array the caller passed stays shared with the caller.
        this.sessionId = sessionId;
        this.modelHash = modelHash;
        this.generation = generation;
        this.mode = mode;
        this.workNames = workNames;
        this.workSystemNames = workSystemNames;
        this.workFlowGuids = workFlowGuids;
        this.callWorkGuids = callWorkGuids;
        this.workCallGuids = workCallGuids;
        this.tokenSourceGuids = tokenSourceGuids;
        this.tokenSinkGuids = tokenSinkGuids;
    }

    /// <summary>
    /// Leaves every string and array null and generation at 0. Anything that reads the arrays must
    /// cope with null until the setters have filled them.
    /// </summary>
    public RuntimeIndexProjection()
    {
    }
}
