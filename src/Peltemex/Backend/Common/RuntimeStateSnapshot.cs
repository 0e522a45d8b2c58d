/*
 * Carries one point-in-time runtime state as a mutable record. It holds the session, model hash,
 * generation and mode, plus a status name and value and three millisecond time values. It also has
 * per-GUID arrays of status, flow tag and string values, three flags and a timestamp. Each field
 * is internal and hidden from the debugger, and is paired with a public get/set property whose
 * CompilationMapping index runs from 0 to 16 in declaration order. The seventeen-argument
 * constructor fills every field at once, while the empty constructor leaves defaults for the
 * setters to replace.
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
public sealed partial class RuntimeStateSnapshot : IEquatable<RuntimeStateSnapshot>, System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Equals reads this field directly, and debugger hiding keeps it from appearing twice beside
    /// SessionId.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string sessionId;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string SessionId { [DebuggerNonUserCode] get => this.sessionId; [DebuggerNonUserCode] set => this.sessionId = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string modelHash;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public string ModelHash { [DebuggerNonUserCode] get => this.modelHash; [DebuggerNonUserCode] set => this.modelHash = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int generation;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public int Generation { [DebuggerNonUserCode] get => this.generation; [DebuggerNonUserCode] set => this.generation = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string mode;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public string Mode { [DebuggerNonUserCode] get => this.mode; [DebuggerNonUserCode] set => this.mode = value; }

    /// <summary>
    /// statusName and statusValue are stored side by side and nothing here ties one to the other.
    /// The typed Equals compares both.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string statusName;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public string StatusName { [DebuggerNonUserCode] get => this.statusName; [DebuggerNonUserCode] set => this.statusName = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int statusValue;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public int StatusValue { [DebuggerNonUserCode] get => this.statusValue; [DebuggerNonUserCode] set => this.statusValue = value; }

    /// <summary>
    /// A long count of milliseconds, and the last field the typed Equals compares inline before
    /// calling EqualsRuntimeStateSnapshotRest.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long clockMs;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public long ClockMs { [DebuggerNonUserCode] get => this.clockMs; [DebuggerNonUserCode] set => this.clockMs = value; }

    /// <summary>
    /// Stored separately from clockMs. It is not among the fields that the typed Equals checks
    /// inline.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long currentTimeMs;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public long CurrentTimeMs { [DebuggerNonUserCode] get => this.currentTimeMs; [DebuggerNonUserCode] set => this.currentTimeMs = value; }

    /// <summary>
    /// Nullable, so null stays distinct from a time of 0. The parameterless constructor leaves it
    /// null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long? nextEventTimeMs;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public long? NextEventTimeMs { [DebuggerNonUserCode] get => this.nextEventTimeMs; [DebuggerNonUserCode] set => this.nextEventTimeMs = value; }

    /// <summary>
    /// workStates and callStates share the RuntimeGuidStatus element type but are separate arrays
    /// with no shared reference between them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidStatus[] workStates;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public RuntimeGuidStatus[] WorkStates { [DebuggerNonUserCode] get => this.workStates; [DebuggerNonUserCode] set => this.workStates = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidStatus[] callStates;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public RuntimeGuidStatus[] CallStates { [DebuggerNonUserCode] get => this.callStates; [DebuggerNonUserCode] set => this.callStates = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidFlowTag[] flowStates;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public RuntimeGuidFlowTag[] FlowStates { [DebuggerNonUserCode] get => this.flowStates; [DebuggerNonUserCode] set => this.flowStates = value; }

    /// <summary>
    /// The constructor parameter is spelled iOValues and the property IOValues, and both refer to
    /// this field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RuntimeGuidString[] ioValues;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public RuntimeGuidString[] IOValues { [DebuggerNonUserCode] get => this.ioValues; [DebuggerNonUserCode] set => this.ioValues = value; }

    /// <summary>
    /// This flag and the two after it default to false under the parameterless constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool hasStartableWork;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public bool HasStartableWork { [DebuggerNonUserCode] get => this.hasStartableWork; [DebuggerNonUserCode] set => this.hasStartableWork = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool hasActiveDuration;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    public bool HasActiveDuration { [DebuggerNonUserCode] get => this.hasActiveDuration; [DebuggerNonUserCode] set => this.hasActiveDuration = value; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool isHomingPhase;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
    public bool IsHomingPhase { [DebuggerNonUserCode] get => this.isHomingPhase; [DebuggerNonUserCode] set => this.isHomingPhase = value; }

    /// <summary>
    /// A DateTime keeps whatever Kind the caller supplies. Under the parameterless constructor it
    /// holds DateTime.MinValue.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime timestampUtc;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
    public DateTime TimestampUtc { [DebuggerNonUserCode] get => this.timestampUtc; [DebuggerNonUserCode] set => this.timestampUtc = value; }

    /// <summary>
    /// Keeps all fields and properties of this type through trimming, so members that are reached
    /// only by reflection are not removed.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Backend.Common.RuntimeStateSnapshot))]
    public RuntimeStateSnapshot(string sessionId, string modelHash, int generation, string mode, string statusName, int statusValue, long clockMs, long currentTimeMs, long? nextEventTimeMs, Peltemex.Backend.Common.RuntimeGuidStatus[] workStates, Peltemex.Backend.Common.RuntimeGuidStatus[] callStates, Peltemex.Backend.Common.RuntimeGuidFlowTag[] flowStates, Peltemex.Backend.Common.RuntimeGuidString[] iOValues, bool hasStartableWork, bool hasActiveDuration, bool isHomingPhase, System.DateTime timestampUtc)
    {
        // The arguments are stored as given, with no null checks and no array copies. Every array
        // therefore stays shared with the caller that passed it.
        this.sessionId = sessionId;
        this.modelHash = modelHash;
        this.generation = generation;
        this.mode = mode;
        this.statusName = statusName;
        this.statusValue = statusValue;
        this.clockMs = clockMs;
        this.currentTimeMs = currentTimeMs;
        this.nextEventTimeMs = nextEventTimeMs;
        this.workStates = workStates;
        this.callStates = callStates;
        this.flowStates = flowStates;
        // The parameter iOValues is stored in the lowercase ioValues field, which the IOValues
        // property reads.
        this.ioValues = iOValues;
        this.hasStartableWork = hasStartableWork;
        this.hasActiveDuration = hasActiveDuration;
        this.isHomingPhase = isHomingPhase;
        this.timestampUtc = timestampUtc;
    }

    /// <summary>
    /// Leaves strings and arrays null, numbers at 0, nextEventTimeMs null, the flags false and
    /// timestampUtc at DateTime.MinValue until the setters run.
    /// </summary>
    public RuntimeStateSnapshot()
    {
    }
}
