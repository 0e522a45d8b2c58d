/*
 * Represents a value that is exactly one of eight flow property kinds: simulation, control,
 * monitoring, logging, maintenance, HMI, quality and cost analysis. It is an abstract base with
 * one nested subclass per kind, and each subclass holds a single payload. Callers outside the
 * assembly build values only through the static New* factories, because the base and case
 * constructors are internal. Each case constructor hands a fixed integer to the base, which stores
 * it in _tag, and Tag and the Is* properties read that integer so code can branch without type
 * tests. Equality and hashing check tags first and then pass the payload work to RecordHelpers,
 * while text output goes through F# printf %A formatting.
 */
namespace Peltemex.Core;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

/// <summary>
/// The abstract class cannot be created directly, and its internal constructor stops code outside
/// this assembly from adding subclasses. The nested case classes below are therefore the kinds
/// external callers meet. IStructuralEquatable is satisfied by the comparer-taking Equals and
/// GetHashCode overloads further down.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class FlowSubmodelProperty : IEquatable<FlowSubmodelProperty>, global::System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Case discriminator fixed at construction: 0 SimulationFlow, 1 ControlFlow, 2 MonitoringFlow,
    /// 3 LoggingFlow, 4 MaintenanceFlow, 5 HmiFlow, 6 QualityFlow, 7 CostAnalysisFlow, matching the
    /// UnionCase index on each factory. Being readonly, a value never changes kind, and equality
    /// uses it to reject mismatched cases before payloads are looked at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency tells the trimmer to keep this class's fields, properties and nested
    /// types. Reflection-based code, such as the %A formatting used below, can then still find them
    /// at run time.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
        | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(FlowSubmodelProperty))]
    [DebuggerNonUserCode]
    internal FlowSubmodelProperty(int _tag)
    {
        // For the subclasses shown, each constructor passes its own constant here, so _tag and the
        // runtime subclass agree.
        this._tag = _tag;
    }

    /// <summary>
    /// Factory for case 0. The payload is stored as given with no null check, so
    /// NewSimulationFlow(p).Item returns p and Tag returns 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewSimulationFlow(SimulationFlowProperties item)
    {
        return new FlowSubmodelProperty.SimulationFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSimulationFlow
    {
        [DebuggerNonUserCode]
        get
        {
            // Compares the integer tag instead of testing the runtime type. For any of the case
            // classes shown, exactly one of the eight Is* properties is true.
            return Tag == 0;
        }
    }

    /// <summary>
    /// The result is typed as the base class, so reaching the payload needs a cast or a type match
    /// on ControlFlow. Example: NewControlFlow(c) has Tag 1, IsControlFlow true and
    /// IsSimulationFlow false.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewControlFlow(ControlFlowProperties item)
    {
        return new FlowSubmodelProperty.ControlFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsControlFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 1;
        }
    }

    /// <summary>
    /// Case 2. The UnionCase index in this attribute and the base(2) in MonitoringFlow's
    /// constructor must stay equal. Metadata readers such as F# reflection use the attribute, while
    /// Tag and equality use the field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewMonitoringFlow(MonitoringFlowProperties item)
    {
        return new FlowSubmodelProperty.MonitoringFlow(item);
    }

    /// <summary>
    /// Like the other Is* properties and Tag, this is hidden from the debugger's member list. An
    /// expanded value therefore shows its payload rather than a column of booleans.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMonitoringFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 2;
        }
    }

    /// <summary>
    /// Each call allocates a new LoggingFlow. Two calls with the same payload give distinct
    /// references, and whether they compare equal is decided by the RecordHelpers payload
    /// comparison.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewLoggingFlow(LoggingFlowProperties item)
    {
        return new FlowSubmodelProperty.LoggingFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsLoggingFlow
    {
        [DebuggerNonUserCode]
        get
        {
            // True only for tag 3, which LoggingFlow's constructor passes to the base.
            return Tag == 3;
        }
    }

    /// <summary>
    /// Case 4. Adding a kind means a new factory, Is* property, case class and debug proxy using
    /// the next free tag, 8, with the same index in every CompilationMapping attribute. Hashing and
    /// equality hand every case to RecordHelpers, so it must cope with the new one too.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewMaintenanceFlow(MaintenanceFlowProperties item)
    {
        return new FlowSubmodelProperty.MaintenanceFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMaintenanceFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 4;
        }
    }

    /// <summary>
    /// Case 5. The factory and case class are spelled HmiFlow, while the payload type is
    /// HMIFlowProperties.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewHmiFlow(HMIFlowProperties item)
    {
        return new FlowSubmodelProperty.HmiFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsHmiFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 5;
        }
    }

    /// <summary>
    /// Case 6. The QualityFlowProperties payload is stored without validation.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewQualityFlow(QualityFlowProperties item)
    {
        return new FlowSubmodelProperty.QualityFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsQualityFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 6;
        }
    }

    /// <summary>
    /// Case 7, the highest tag in use. Switch code over Tag that covers 0 through 7 covers every
    /// case class shown.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    [DebuggerNonUserCode]
    public static FlowSubmodelProperty NewCostAnalysisFlow(CostAnalysisFlowProperties item)
    {
        return new FlowSubmodelProperty.CostAnalysisFlow(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsCostAnalysisFlow
    {
        [DebuggerNonUserCode]
        get
        {
            return Tag == 7;
        }
    }

    /// <summary>
    /// Public read of _tag, useful in switch statements. For example, a value made by
    /// NewCostAnalysisFlow reports 7 here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return _tag;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on each case class; the nq specifier
    /// drops the surrounding quotes. It formats with %+0.8A, a different format string from the %+A
    /// used by ToString.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
                    .PrintFormatToString(
                        new global::Microsoft.FSharp.Core.PrintfFormat<
                            global::Microsoft.FSharp.Core.FSharpFunc<FlowSubmodelProperty, string>,
                            global::Microsoft.FSharp.Core.Unit,
                            string,
                            string,
                            string>("%+0.8A")
                    )
                    .Invoke(this);
    }

    /// <summary>
    /// Builds text with F# printf %A structured formatting, which walks the case and its payload by
    /// reflection. The output follows the payload types' own layout, and each call repeats that
    /// walk since nothing is cached here.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators
                    .PrintFormatToString(
                        new global::Microsoft.FSharp.Core.PrintfFormat<
                            global::Microsoft.FSharp.Core.FSharpFunc<FlowSubmodelProperty, string>,
                            global::Microsoft.FSharp.Core.Unit,
                            string,
                            string,
                            FlowSubmodelProperty>("%+A")
                    )
                    .Invoke(this);
    }

    /// <summary>
    /// Structural hashing: the caller's comparer is passed to RecordHelpers together with this
    /// value, so the comparer can influence how payload parts hash. Values that
    /// EqualsFlowSubmodelPropertyWithComparer treats as equal under the same comparer need matching
    /// hashes, so changes to one helper call for a look at the other.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            return RecordHelpers.HashFlowSubmodelProperty(comp, this, null);
        }
        return 0;
    }

    /// <summary>
    /// Sealed, so case classes cannot change it. It forwards to the comparer overload with F#'s
    /// GenericEqualityComparer, so the same RecordHelpers routine produces the plain hash and the
    /// structural hash.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Worked case: a ControlFlow (tag 1) against a QualityFlow (tag 6) returns false at the tag
    /// test without calling RecordHelpers. Two ControlFlow values reach the helper, which receives
    /// the comparer to use for their payloads, and a null obj gives false.
    /// </summary>
    public bool Equals(FlowSubmodelProperty obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;
                int tagOther = obj._tag;
                if (tag == tagOther)
                {
                    return RecordHelpers.EqualsFlowSubmodelPropertyWithComparer(this, obj, comp, null);
                }
                return false;
            }
            return false;
        }
        // Reached only when this is null, which an ordinary instance call does not produce. It
        // reports equality exactly when obj is also null.
        return !(obj != null);
    }

    /// <summary>
    /// IStructuralEquatable entry point. Null, or anything that is not a FlowSubmodelProperty, is
    /// unequal; otherwise it forwards to the typed overload with the same comparer.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        var other = obj as FlowSubmodelProperty;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// IEquatable version. It uses the same tag-first test as the comparer overload, but sends
    /// equal-tag pairs to a RecordHelpers method that takes no comparer.
    /// </summary>
    public bool Equals(FlowSubmodelProperty obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;
                int tagOther = obj._tag;
                if (tag == tagOther)
                {
                    return RecordHelpers.EqualsFlowSubmodelProperty(this, obj, null);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Sealed like GetHashCode, so every case class shares one Equals and hash pair. Null or a
    /// value of another type returns false before the typed overload runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var other = obj as FlowSubmodelProperty;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }

    /// <summary>
    /// Case 0 subclass holding one SimulationFlowProperties payload that is readonly after
    /// construction. DebuggerTypeProxy makes the debugger show SimulationFlowDebugTypeProxy's Item
    /// instead of the raw fields.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.SimulationFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SimulationFlow : FlowSubmodelProperty
    {
        /// <summary>
        /// Hidden from the debugger because Item and the proxy already expose it. It is internal so
        /// the proxy can read it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SimulationFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal SimulationFlow(SimulationFlowProperties item)
            : base(0)
        {
            // The constructor is internal, so NewSimulationFlow is the public way in, and base(0)
            // has already fixed the tag.
            this.item = item;
        }

        /// <summary>
        /// Field mapping (0, 0) marks this as field 0 of case 0 for F# metadata readers.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public SimulationFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 1 subclass with the same shape as SimulationFlow. Only the payload type and the tag 1
    /// passed to the base differ.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.ControlFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ControlFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ControlFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal ControlFlow(ControlFlowProperties item)
            : base(1)
        {
            this.item = item;
        }

        /// <summary>
        /// Reachable after a cast from the base, for example ((ControlFlow)v).Item once
        /// v.IsControlFlow is true.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ControlFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 2 subclass carrying MonitoringFlowProperties. It is chosen by NewMonitoringFlow and
    /// reports Tag 2.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.MonitoringFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MonitoringFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MonitoringFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal MonitoringFlow(MonitoringFlowProperties item)
            : base(2)
        {
            // Assigned once; the readonly field keeps this payload reference fixed for the
            // lifetime of the value.
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public MonitoringFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 3 subclass carrying LoggingFlowProperties, created by NewLoggingFlow.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.LoggingFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LoggingFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LoggingFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal LoggingFlow(LoggingFlowProperties item)
            : base(3)
        {
            this.item = item;
        }

        /// <summary>
        /// Mapping (3, 0) means case 3, first and only field; it must follow the tag if cases are
        /// renumbered.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public LoggingFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 4 subclass carrying MaintenanceFlowProperties, created by NewMaintenanceFlow.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.MaintenanceFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MaintenanceFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MaintenanceFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal MaintenanceFlow(MaintenanceFlowProperties item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public MaintenanceFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 5 subclass. Its payload type is HMIFlowProperties, spelled differently from the class
    /// name.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.HmiFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class HmiFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly HMIFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal HmiFlow(HMIFlowProperties item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public HMIFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 6 subclass carrying QualityFlowProperties, created by NewQualityFlow.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.QualityFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class QualityFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly QualityFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal QualityFlow(QualityFlowProperties item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public QualityFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case 7 subclass carrying CostAnalysisFlowProperties, the highest tag of the eight.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FlowSubmodelProperty.CostAnalysisFlowDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CostAnalysisFlow : FlowSubmodelProperty
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CostAnalysisFlowProperties item;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        internal CostAnalysisFlow(CostAnalysisFlowProperties item)
            : base(7)
        {
            // base(7) above matches the UnionCase index 7 on NewCostAnalysisFlow and the Field
            // mapping (7, 0) on Item.
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public CostAnalysisFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Debugger-only view for SimulationFlow. When a SimulationFlow is expanded, the debugger
    /// builds this proxy around the instance and lists its public members, here just Item.
    /// </summary>
    [SpecialName]
    internal class SimulationFlowDebugTypeProxy
    {
        /// <summary>
        /// Hidden so that the proxy view shows Item alone rather than also the wrapped object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SimulationFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public SimulationFlowDebugTypeProxy(SimulationFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public SimulationFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the internal field of the wrapped case directly; nothing here guards
                // against a null _obj.
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for ControlFlow, linked through the DebuggerTypeProxy attribute on that class.
    /// </summary>
    [SpecialName]
    internal class ControlFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ControlFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public ControlFlowDebugTypeProxy(ControlFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ControlFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns the ControlFlowProperties payload straight from the wrapped instance's
                // field.
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for MonitoringFlow. It exposes the payload as Item with the same Field mapping
    /// as the case class.
    /// </summary>
    [SpecialName]
    internal class MonitoringFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MonitoringFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public MonitoringFlowDebugTypeProxy(MonitoringFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public MonitoringFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for LoggingFlow, constructed by the debugger with the instance being
    /// inspected.
    /// </summary>
    [SpecialName]
    internal class LoggingFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LoggingFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public LoggingFlowDebugTypeProxy(LoggingFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public LoggingFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for MaintenanceFlow. Its Item mapping (4, 0) mirrors MaintenanceFlow.Item.
    /// </summary>
    [SpecialName]
    internal class MaintenanceFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MaintenanceFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public MaintenanceFlowDebugTypeProxy(MaintenanceFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public MaintenanceFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for HmiFlow, exposing the HMIFlowProperties payload.
    /// </summary>
    [SpecialName]
    internal class HmiFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal HmiFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public HmiFlowDebugTypeProxy(HmiFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public HMIFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for QualityFlow. Like the other proxies it is internal and only referenced
    /// from the DebuggerTypeProxy attribute.
    /// </summary>
    [SpecialName]
    internal class QualityFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal QualityFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public QualityFlowDebugTypeProxy(QualityFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public QualityFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for CostAnalysisFlow, the last of the eight proxies, one for each case class.
    /// </summary>
    [SpecialName]
    internal class CostAnalysisFlowDebugTypeProxy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CostAnalysisFlow _obj;

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(FlowSubmodelProperty))]
        [DebuggerNonUserCode]
        public CostAnalysisFlowDebugTypeProxy(CostAnalysisFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public CostAnalysisFlowProperties Item
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads the payload through the internal field, which is why the case classes keep
                // item internal rather than private.
                return _obj.item;
            }
        }
    }
}
