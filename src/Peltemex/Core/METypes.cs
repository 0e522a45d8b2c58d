/*
 * Defines three closed choice types for simulation and capacity-planning settings: how a run
 * advances, the planning horizon and the capacity strategy. Each type stores one integer tag and
 * exposes one shared instance per case through static properties, plus Is* checks and a Tags class
 * of matching constants. Equality, hashing and ordering read only the tag, so cases order by their
 * declared position and two instances with the same tag are equal. Text output goes through
 * FSharp.Core's printf formatting, so that library must be present at run time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Defines how a simulation run advances.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class SimulationMode : IEquatable<SimulationMode>, IComparable<SimulationMode>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Case discriminator, 0, 1 or 2, matching the constants in Tags; every comparison, hash and
    /// equality test in this class reads only this field.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Constant copies of the tag values, so code can switch on Tag with case labels, which the
    /// static case properties cannot serve as.
    /// </summary>
    public static class Tags
    {
        public const int EventDriven = 0;
        public const int TimeStep = 1;
        public const int Hybrid = 2;
    }

    /// <summary>
    /// Internal, so code outside the assembly only gets the three shared instances; the tag is not
    /// range-checked here.
    /// </summary>
    internal SimulationMode(int _tag) { this._tag = _tag; }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SimulationMode EventDriven => _unique_EventDriven;

    public bool IsEventDriven => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static SimulationMode TimeStep => _unique_TimeStep;

    public bool IsTimeStep => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static SimulationMode Hybrid => _unique_Hybrid;

    public bool IsHybrid => _tag == 2;

    public int Tag => _tag;

    /// <summary>
    /// Created once during static initialization; each case property returns this same object, so
    /// instances obtained through the properties can also be compared by reference.
    /// </summary>
    internal static readonly SimulationMode _unique_EventDriven = new SimulationMode(0);

    internal static readonly SimulationMode _unique_TimeStep = new SimulationMode(1);

    internal static readonly SimulationMode _unique_Hybrid = new SimulationMode(2);

    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        // Backs the DebuggerDisplay attribute above, where "nq" shows the result without quotes;
        // formatting uses FSharp.Core's structured %A printer.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SimulationMode, string>>(
            new PrintfFormat<FSharpFunc<SimulationMode, string>, Unit, string, string, string>(
                "%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // The %A printer renders a case by its case name, so TimeStep.ToString() gives "TimeStep".
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SimulationMode, string>>(
            new PrintfFormat<FSharpFunc<SimulationMode, string>, Unit, string, string, SimulationMode>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// Returns the tag difference rather than -1/0/1: EventDriven (0) against Hybrid (2) gives 0 -
    /// 2 = -2, so callers must test the sign. A null argument sorts before any instance and yields
    /// 1.
    /// </summary>
    public int CompareTo(SimulationMode obj)
    {
        if (this == null)
        {
            return obj == null ? 0 : -1;
        }
        else
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int CompareTo(object obj)
    {
        // A null argument reaches the typed overload as null and yields 1; an object of any other
        // type makes the cast throw InvalidCastException.
        return CompareTo((SimulationMode)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer argument is not consulted; ordering is by tag exactly as in the
        // single-argument overload.
        var targetObj = (SimulationMode)obj;
        if (this == null)
        {
            return targetObj == null ? 0 : -1;
        }
        else
        {
            if (targetObj != null)
            {
                int num = _tag;
                int num2 = targetObj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag itself (0, 1 or 2), which matches Equals since both look only at the
        // tag.
        return (this == null) ? 0 : _tag;
    }

    public override int GetHashCode()
    {
        // Forwards to the comparer overload, which ignores its comparer, so both hash methods
        // always agree.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// comp is not used; equal tags mean equal values and a null argument gives false.
    /// </summary>
    public bool Equals(SimulationMode obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // The type test fails for null and for every other type, including the sibling types here,
        // so CapacityHorizon.ShortTerm never equals SimulationMode.EventDriven even though both
        // carry tag 0.
        if (obj is SimulationMode targetObj)
        {
            return Equals(targetObj, comp);
        }
        return false;
    }

    public bool Equals(SimulationMode obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        if (obj is SimulationMode targetObj)
        {
            return Equals(targetObj);
        }
        return false;
    }
}

/// <summary>
/// Time horizon for capacity planning.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class CapacityHorizon : IEquatable<CapacityHorizon>, IComparable<CapacityHorizon>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Tag 0, 1 or 2; ordering follows it, so ShortTerm &lt; MediumTerm &lt; LongTerm and sorting
    /// horizons puts the nearest first.
    /// </summary>
    internal readonly int _tag;

    public static class Tags
    {
        public const int ShortTerm = 0;
        public const int MediumTerm = 1;
        public const int LongTerm = 2;
    }

    /// <summary>
    /// Internal like its siblings; an out-of-range tag would still compare and hash, it just
    /// matches no Is* property.
    /// </summary>
    internal CapacityHorizon(int _tag) { this._tag = _tag; }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CapacityHorizon ShortTerm => _unique_ShortTerm;

    public bool IsShortTerm => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CapacityHorizon MediumTerm => _unique_MediumTerm;

    public bool IsMediumTerm => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CapacityHorizon LongTerm => _unique_LongTerm;

    public bool IsLongTerm => _tag == 2;

    public int Tag => _tag;

    /// <summary>
    /// These three fields are the only instances the case properties ever return.
    /// </summary>
    internal static readonly CapacityHorizon _unique_ShortTerm = new CapacityHorizon(0);

    internal static readonly CapacityHorizon _unique_MediumTerm = new CapacityHorizon(1);

    internal static readonly CapacityHorizon _unique_LongTerm = new CapacityHorizon(2);

    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        // Debugger text, produced by the same %A formatting as ToString.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CapacityHorizon, string>>(
            new PrintfFormat<FSharpFunc<CapacityHorizon, string>, Unit, string, string, string>(
                "%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CapacityHorizon, string>>(
            new PrintfFormat<FSharpFunc<CapacityHorizon, string>, Unit, string, string, CapacityHorizon>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// Tag difference again: LongTerm (2) against ShortTerm (0) gives 2, MediumTerm against
    /// LongTerm gives -1.
    /// </summary>
    public int CompareTo(CapacityHorizon obj)
    {
        if (this == null)
        {
            return obj == null ? 0 : -1;
        }
        else
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int CompareTo(object obj)
    {
        // Same cast rule as SimulationMode: null yields 1, an unrelated type throws.
        return CompareTo((CapacityHorizon)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // Comparer ignored; result is the same as the typed CompareTo.
        var targetObj = (CapacityHorizon)obj;
        if (this == null)
        {
            return targetObj == null ? 0 : -1;
        }
        else
        {
            if (targetObj != null)
            {
                int num = _tag;
                int num2 = targetObj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Hash equals tag, so the three horizons fill hash buckets 0, 1 and 2.
        return (this == null) ? 0 : _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when tags match; comp has no effect.
    /// </summary>
    public bool Equals(CapacityHorizon obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // An object of another type, or null, compares unequal instead of throwing, unlike
        // CompareTo(object).
        if (obj is CapacityHorizon targetObj)
        {
            return Equals(targetObj, comp);
        }
        return false;
    }

    public bool Equals(CapacityHorizon obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        if (obj is CapacityHorizon targetObj)
        {
            return Equals(targetObj);
        }
        return false;
    }
}

/// <summary>
/// Capacity choosing strategy.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class CapacityStrategy : IEquatable<CapacityStrategy>, IComparable<CapacityStrategy>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Tag 0, 1 or 2; sorting strategies by CompareTo yields LevelStrategy, ChaseStrategy,
    /// MixedStrategy in that order.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Use these constants, not literal numbers, when switching on Tag, so the labels stay tied to
    /// the tags set below.
    /// </summary>
    public static class Tags
    {
        public const int LevelStrategy = 0;
        public const int ChaseStrategy = 1;
        public const int MixedStrategy = 2;
    }

    internal CapacityStrategy(int _tag) { this._tag = _tag; }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CapacityStrategy LevelStrategy => _unique_LevelStrategy;

    public bool IsLevelStrategy => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CapacityStrategy ChaseStrategy => _unique_ChaseStrategy;

    public bool IsChaseStrategy => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CapacityStrategy MixedStrategy => _unique_MixedStrategy;

    public bool IsMixedStrategy => _tag == 2;

    public int Tag => _tag;

    /// <summary>
    /// Shared per-case instances; the properties never allocate.
    /// </summary>
    internal static readonly CapacityStrategy _unique_LevelStrategy = new CapacityStrategy(0);

    internal static readonly CapacityStrategy _unique_ChaseStrategy = new CapacityStrategy(1);

    internal static readonly CapacityStrategy _unique_MixedStrategy = new CapacityStrategy(2);

    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    {
        // Debugger text from FSharp.Core's structured %A printer.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CapacityStrategy, string>>(
            new PrintfFormat<FSharpFunc<CapacityStrategy, string>, Unit, string, string, string>(
                "%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        // Prints the case name, for example "MixedStrategy".
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CapacityStrategy, string>>(
            new PrintfFormat<FSharpFunc<CapacityStrategy, string>, Unit, string, string, CapacityStrategy>(
                "%+A")).Invoke(this);
    }

    /// <summary>
    /// MixedStrategy (2) against LevelStrategy (0) gives 2; equal tags give 0; a null argument
    /// gives 1.
    /// </summary>
    public int CompareTo(CapacityStrategy obj)
    {
        if (this == null)
        {
            return obj == null ? 0 : -1;
        }
        else
        {
            if (obj != null)
            {
                int num = _tag;
                int num2 = obj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException for a non-strategy object; null passes through as
        // null.
        return CompareTo((CapacityStrategy)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // Comparer ignored; ordering is by tag alone.
        var targetObj = (CapacityStrategy)obj;
        if (this == null)
        {
            return targetObj == null ? 0 : -1;
        }
        else
        {
            if (targetObj != null)
            {
                int num = _tag;
                int num2 = targetObj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
            return 1;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Tag as hash, consistent with the tag-only equality below.
        return (this == null) ? 0 : _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// comp unused; only the tags are compared.
    /// </summary>
    public bool Equals(CapacityStrategy obj, IEqualityComparer comp)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // null and objects of other types give false rather than an exception.
        if (obj is CapacityStrategy targetObj)
        {
            return Equals(targetObj, comp);
        }
        return false;
    }

    public bool Equals(CapacityStrategy obj)
    {
        if (this == null)
        {
            return obj == null;
        }
        if (obj != null)
        {
            int num = _tag;
            int num2 = obj._tag;
            return num == num2;
        }
        return false;
    }

    public override bool Equals(object? obj)
    {
        // Delegates to the typed Equals after the type test, so object and typed equality always
        // agree.
        if (obj is CapacityStrategy targetObj)
        {
            return Equals(targetObj);
        }
        return false;
    }
}
