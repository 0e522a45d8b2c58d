/*
 * Models a call submodel property as a closed set of eight cases. Each case is a nested subclass
 * that carries one typed properties record and a fixed integer tag from 0 to 7. Callers build
 * values through the NewX factories, test the case with the IsX properties or Tag, and read the
 * payload from the subclass Item. Equality and hashing compare the tag first and then the payload,
 * fetched through ItemObject. FSharp.Core printing supplies ToString and the debugger text, and
 * FSharp.Core attributes mark the type and its cases as a union.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// AAS Submodel property for calls.
/// Call sub-model categories: Simulation Call, Control Call, Monitoring Call,
/// Logging Call, Maintenance Call, HMI Call, Quality Call, and Cost Analysis Call.
/// </summary>
[Serializable]
[DebuggerDisplay("{DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CallSubmodelProperty : IEquatable<CallSubmodelProperty>, IStructuralEquatable
{
    /// <summary>
    /// Case tag, set once by each nested subclass constructor; it drives the IsX flags and is the
    /// first thing equality compares.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly gets values only from the factory methods, which
    /// keeps tag and subclass in step.
    /// </summary>
    internal CallSubmodelProperty(int tag)
    {
        _tag = tag;
    }

    public bool IsSimulationCall => Tag == 0;

    public int Tag => _tag;

    public bool IsControlCall => Tag == 1;

    public bool IsMonitoringCall => Tag == 2;

    public bool IsLoggingCall => Tag == 3;

    public bool IsMaintenanceCall => Tag == 4;

    public bool IsHmiCall => Tag == 5;

    public bool IsQualityCall => Tag == 6;

    public bool IsCostAnalysisCall => Tag == 7;

    /// <summary>
    /// Each factory wraps its payload without checking it, so a null item yields a case whose
    /// ItemObject is null.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CallSubmodelProperty NewSimulationCall(SimulationCallProperties item) =>
        new SimulationCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CallSubmodelProperty NewControlCall(ControlCallProperties item) =>
        new ControlCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CallSubmodelProperty NewMonitoringCall(MonitoringCallProperties item) =>
        new MonitoringCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static CallSubmodelProperty NewLoggingCall(LoggingCallProperties item) =>
        new LoggingCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static CallSubmodelProperty NewMaintenanceCall(MaintenanceCallProperties item) =>
        new MaintenanceCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static CallSubmodelProperty NewHmiCall(HMICallProperties item) =>
        new HmiCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static CallSubmodelProperty NewQualityCall(QualityCallProperties item) =>
        new QualityCall(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static CallSubmodelProperty NewCostAnalysisCall(CostAnalysisCallProperties item) =>
        new CostAnalysisCall(item);

    /// <summary>
    /// Returns the payload of whichever case this is, boxed, so equality and hashing can treat all
    /// eight cases alike; any other subtype gives null.
    /// </summary>
    private object? ItemObject => this switch
    {
        SimulationCall c => c.Item,
        ControlCall c => c.Item,
        MonitoringCall c => c.Item,
        LoggingCall c => c.Item,
        MaintenanceCall c => c.Item,
        HmiCall c => c.Item,
        QualityCall c => c.Item,
        CostAnalysisCall c => c.Item,
        _ => null
    };

    /// <summary>
    /// Debugger text from FSharp.Core structured %A formatting, used by the DebuggerDisplay
    /// attributes here and on each case.
    /// </summary>
    internal object DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallSubmodelProperty, string>>(
            new PrintfFormat<FSharpFunc<CallSubmodelProperty, string>, Unit, string, string, string>("%+0.8A"))
            .Invoke(this);

    /// <summary>
    /// Uses the same %A formatting as DebugDisplay and prints the case name and its payload.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallSubmodelProperty, string>>(
            new PrintfFormat<FSharpFunc<CallSubmodelProperty, string>, Unit, string, string, CallSubmodelProperty>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Mixes the tag into the payload hash so that equal payloads under different cases usually
    /// hash apart. For tag 5, (5 &lt;&lt; 6) + (5 &gt;&gt; 2) is 320 + 1 = 321, which is added to
    /// the payload hash and the fixed constant, wrapping on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        object? item = ItemObject;
        // A null payload hashes as 0 instead of being passed to the comparer.
        int itemHash = item == null ? 0 : comp.GetHashCode(item);
        return -1640531527 + (itemHash + ((_tag << 6) + (_tag >> 2)));
    }

    /// <summary>
    /// Uses the FSharp.Core generic comparer, so payload hashing follows F# structural rules.
    /// </summary>
    public sealed override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(CallSubmodelProperty? obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        // Different cases are never equal, even when their payloads would compare equal.
        if (_tag != obj._tag)
        {
            return false;
        }

        object? item = ItemObject;
        object? other = obj.ItemObject;
        // Two null payloads count as equal and exactly one null is unequal, so the comparer only
        // ever sees non-null pairs.
        if (item == null || other == null)
        {
            return item == null && other == null;
        }

        return comp.Equals(item, other);
    }

    /// <summary>
    /// Objects of any other type, and null, compare unequal.
    /// </summary>
    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is CallSubmodelProperty other && Equals(other, comp);

    public bool Equals(CallSubmodelProperty? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (_tag != obj._tag)
        {
            return false;
        }

        // Unlike the comparer overload, this uses the payload's own Equals through object.Equals,
        // which also handles null on either side.
        return object.Equals(ItemObject, obj.ItemObject);
    }

    public sealed override bool Equals(object? obj) =>
        obj is CallSubmodelProperty other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class SimulationCall : CallSubmodelProperty
    {
        /// <summary>
        /// Payload of case 0; the field cannot be reassigned after construction.
        /// </summary>
        internal readonly SimulationCallProperties item;

        /// <summary>
        /// Passes tag 0, matching IsSimulationCall and the UnionCase index on NewSimulationCall.
        /// </summary>
        internal SimulationCall(SimulationCallProperties item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public SimulationCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class ControlCall : CallSubmodelProperty
    {
        internal readonly ControlCallProperties item;

        /// <summary>
        /// Tag 1 matches IsControlCall and the index on NewControlCall.
        /// </summary>
        internal ControlCall(ControlCallProperties item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public ControlCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class MonitoringCall : CallSubmodelProperty
    {
        internal readonly MonitoringCallProperties item;

        /// <summary>
        /// Tag 2 matches IsMonitoringCall.
        /// </summary>
        internal MonitoringCall(MonitoringCallProperties item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public MonitoringCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class LoggingCall : CallSubmodelProperty
    {
        internal readonly LoggingCallProperties item;

        /// <summary>
        /// Tag 3 matches IsLoggingCall.
        /// </summary>
        internal LoggingCall(LoggingCallProperties item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public LoggingCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class MaintenanceCall : CallSubmodelProperty
    {
        internal readonly MaintenanceCallProperties item;

        /// <summary>
        /// Tag 4 matches IsMaintenanceCall.
        /// </summary>
        internal MaintenanceCall(MaintenanceCallProperties item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public MaintenanceCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class HmiCall : CallSubmodelProperty
    {
        internal readonly HMICallProperties item;

        /// <summary>
        /// Tag 5 matches IsHmiCall, even though the payload type is spelled HMICallProperties.
        /// </summary>
        internal HmiCall(HMICallProperties item) : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public HMICallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class QualityCall : CallSubmodelProperty
    {
        internal readonly QualityCallProperties item;

        /// <summary>
        /// Tag 6 matches IsQualityCall.
        /// </summary>
        internal QualityCall(QualityCallProperties item) : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public QualityCallProperties Item => item;
    }

    [Serializable]
    [DebuggerDisplay("{DebugDisplay(),nq}")]
    public class CostAnalysisCall : CallSubmodelProperty
    {
        internal readonly CostAnalysisCallProperties item;

        /// <summary>
        /// Tag 7 is the highest. Adding a case would need the next tag, a matching IsX property, a
        /// factory and an ItemObject arm, or equality would see its payload as null.
        /// </summary>
        internal CostAnalysisCall(CostAnalysisCallProperties item) : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public CostAnalysisCallProperties Item => item;
    }
}
