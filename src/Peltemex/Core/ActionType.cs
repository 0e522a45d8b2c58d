/*
 * Models a four-case F# union. Normal and Pulse carry an optional time in milliseconds, while
 * Latch and Virtual carry nothing and reuse one shared instance each. The integer tag passed to
 * the base constructor decides the case. Comparison, equality and hashing first check the tag,
 * then the optional time for the two cases that carry one. Constructors are internal, so other
 * assemblies get values through the New* factories and the Latch and Virtual properties.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public class ActionType : IEquatable<ActionType>, IStructuralEquatable, IComparable<ActionType>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds a value from Tags (0 to 3). Every compare, equality and hash path reads it first.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// The case tags by name. F# reflection reads the case names from here, so ToString's "%+A"
    /// can print the case and its time.
    /// </summary>
    public static class Tags
    {
        public const int Normal = 0;
        public const int Pulse = 1;
        public const int Latch = 2;
        public const int Virtual = 3;
    }

    /// <summary>
    /// Latch and Virtual hold no data, so one instance of each can serve all uses. Equality still
    /// goes by tag, not by reference.
    /// </summary>
    internal static readonly ActionType _unique_Latch = new ActionType(2);

    internal static readonly ActionType _unique_Virtual = new ActionType(3);

    internal ActionType(int tag)
    {
        _tag = tag;
    }

    public static ActionType NewNormal(FSharpOption<int> timeMs) => new Normal(timeMs);

    public bool IsNormal => Tag == 0;

    public static ActionType NewPulse(FSharpOption<int> timeMs) => new Pulse(timeMs);

    public bool IsPulse => Tag == 1;

    // Shared instance of the field-less case
    public static ActionType Latch => _unique_Latch;

    public bool IsLatch => Tag == 2;

    // Shared instance of the field-less case
    public static ActionType Virtual => _unique_Virtual;

    public bool IsVirtual => Tag == 3;

    public int Tag => _tag;

    public override string ToString()
    {
        // "%+A" prints the case name together with any time field, which it finds through the
        // CompilationMapping attributes.
        var format = new PrintfFormat<FSharpFunc<ActionType, string>, Unit, string, string, ActionType>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    public int CompareTo(ActionType? obj)
    {
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object? obj)
    {
        return CompareTo((ActionType?)obj);
    }

    public int CompareTo(object? obj, IComparer comp)
    {
        var other = (ActionType?)obj;
        // A null operand sorts before any instance.
        if (other is null) return 1;
        // Different cases order by tag, so Normal < Pulse < Latch < Virtual. For example, Pulse
        // against Latch gives 1 - 2 = -1. With tags 0 to 3 the subtraction cannot overflow.
        if (_tag != other._tag) return _tag - other._tag;

        // Same tag from here on. Only Normal and Pulse have a time to compare. Latch and Virtual
        // fall through to 0.
        if (this is Normal normal && other is Normal otherNormal)
            return LanguagePrimitives.GenericComparisonWithComparer(comp, normal.timeMs, otherNormal.timeMs);
        if (this is Pulse pulse && other is Pulse otherPulse)
            return LanguagePrimitives.GenericComparisonWithComparer(comp, pulse.timeMs, otherPulse.timeMs);
        return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        unchecked
        {
            int seed = _tag;
            // For tag 1 this gives (1 << 6) + (1 >> 2) = 64 + 0 = 64. For tag 0 it is 0, so a
            // Normal's hash depends on its time alone.
            int mixed = (seed << 6) + (seed >> 2);
            if (this is Normal normal)
                return -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, normal.timeMs) + mixed);
            if (this is Pulse pulse)
                return -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, pulse.timeMs) + mixed);
            // Latch and Virtual hash to their tag, 2 or 3, which matches their tag-only equality.
            return _tag;
        }
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(ActionType? obj, IEqualityComparer comp)
    {
        if (obj is null) return false;
        // A different case is never equal, even if both carry the same time.
        if (_tag != obj._tag) return false;

        if (this is Normal normal && obj is Normal otherNormal)
            return LanguagePrimitives.GenericEqualityWithComparer(comp, normal.timeMs, otherNormal.timeMs);
        if (this is Pulse pulse && obj is Pulse otherPulse)
            return LanguagePrimitives.GenericEqualityWithComparer(comp, pulse.timeMs, otherPulse.timeMs);
        return true;
    }

    public bool Equals(object? obj, IEqualityComparer comp)
    {
        return obj is ActionType other && Equals(other, comp);
    }

    public bool Equals(ActionType? obj)
    {
        if (obj is null) return false;
        if (_tag != obj._tag) return false;

        // This overload compares times with F#'s generic equality directly, rather than through a
        // supplied comparer.
        if (this is Normal normal && obj is Normal otherNormal)
            return LanguagePrimitives.GenericEqualityER(normal.timeMs, otherNormal.timeMs);
        if (this is Pulse pulse && obj is Pulse otherPulse)
            return LanguagePrimitives.GenericEqualityER(pulse.timeMs, otherPulse.timeMs);
        return true;
    }

    public sealed override bool Equals(object? obj)
    {
        return obj is ActionType other && Equals(other);
    }

    [Serializable]
    public class Normal : ActionType
    {
        internal readonly FSharpOption<int> _timeMs;

        internal Normal(FSharpOption<int> timeMs) : base(0)
        {
            _timeMs = timeMs;
        }

        /// <summary>
        /// Marks this as field 0 of case 0, which lets F# reflection and printing find it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpOption<int> timeMs => _timeMs;
    }

    [Serializable]
    public class Pulse : ActionType
    {
        internal readonly FSharpOption<int> _timeMs;

        internal Pulse(FSharpOption<int> timeMs) : base(1)
        {
            _timeMs = timeMs;
        }

        /// <summary>
        /// Marks this as field 0 of case 1, which lets F# reflection and printing find it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpOption<int> timeMs => _timeMs;
    }
}
