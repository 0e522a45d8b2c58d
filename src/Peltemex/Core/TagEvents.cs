/*
 * Defines three record types used as event data: a tag reading (`TagValue`), a change of a call's
 * state (`CallStateTransitionEvent`) and a detected input edge (`EdgeDetectionEvent`). `TagValue`
 * is mutable, with settable properties and a parameterless constructor. The two event types are
 * read-only once constructed, and they also provide ordering. Every type implements value equality
 * and hashing field by field, and uses F# generic helpers for fields typed as object or option.
 * `ToString` renders each instance through F# structured printing. No state is shared between
 * instances or types.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Represents a tag (variable) that can be read from PLCs or other data sources
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TagValue : IEquatable<TagValue>, IStructuralEquatable
{
    /// <summary>
    /// Added into every `Combine` step, so even an all-zero field sequence produces a nonzero hash.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// Unique identifier for the tag
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Name { get; set; } = null!;
    
    /// <summary>
    /// Address or path to the tag in the data source
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Address { get; set; } = null!;
    
    /// <summary>
    /// Data type of the tag value
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public TagDataType DataType { get; set; } = null!;
    
    /// <summary>
    /// The current value of the tag
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public object Value { get; set; } = null!;
    
    /// <summary>
    /// Timestamp when the value was read
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public DateTime Timestamp { get; set; }
    
    /// <summary>
    /// Quality indicator for the tag value (Good, Bad, Uncertain)
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string Quality { get; set; } = null!;

    /// <summary>
    /// Tells the trimmer to keep all public and non-public fields and properties of `TagValue`
    /// whenever this constructor is kept, so reflection-based consumers still find them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TagValue))]
    public TagValue(string name, string address, TagDataType dataType, object value, DateTime timestamp, string quality)
    {
        // Values are stored exactly as passed; nothing here rejects null for the reference-typed
        // fields.
        Name = name;
        Address = address;
        DataType = dataType;
        Value = value;
        Timestamp = timestamp;
        Quality = quality;
    }

    /// <summary>
    /// After this constructor `Name`, `Address`, `DataType`, `Value` and `Quality` are null (from
    /// their initializers) and `Timestamp` is `default(DateTime)`; this lets serializers or object
    /// initializers create an empty instance and fill the setters afterwards.
    /// </summary>
    public TagValue()
    {
    }

    public override string ToString()
    {
        // `%+A` prints the record with field names and values; a new format object is built on
        // every call.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagValue, string>>(
            new PrintfFormat<FSharpFunc<TagValue, string>, Unit, string, string, TagValue>("%+A")).Invoke(this);
    }

    private static int Combine(int hash, int value)
    {
        // Mixes the running hash with one field hash using shifts and the seed; with hash 0 and
        // value 5 the result is `HashSeed + 5`. Arithmetic is unchecked, so large values wrap
        // rather than throw.
        return HashSeed + (value + ((hash << 6) + (hash >> 2)));
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded in reverse declaration order starting from zero; changing the order
        // changes every hash value, so stored hashes would no longer match.
        int hash = 0;
        // A null string contributes 0, so null and non-null strings stay distinguishable without
        // throwing.
        hash = Combine(hash, Quality?.GetHashCode() ?? 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Timestamp));
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Value));
        // `DataType` is dereferenced directly, so hashing needs it to be set.
        hash = Combine(hash, DataType.GetHashCode(comp));
        hash = Combine(hash, Address?.GetHashCode() ?? 0);
        hash = Combine(hash, Name?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode()
    {
        // Uses F#'s generic comparer so the object-typed `Value` is hashed structurally,
        // consistent with `Equals(TagValue)`.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(TagValue obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        // Short-circuits on the first differing field. `string.Equals` is ordinal and treats two
        // nulls as equal, and `DateTime.Equals` compares ticks only, so two timestamps with
        // different `Kind` but equal ticks count as equal.
        return string.Equals(Name, obj.Name)
            && string.Equals(Address, obj.Address)
            && DataType.Equals(obj.DataType, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Value, obj.Value)
            && DateTime.Equals(Timestamp, obj.Timestamp)
            && string.Equals(Quality, obj.Quality);
    }

    /// <summary>
    /// Returns false for null or for any object that is not a `TagValue`.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is TagValue other && Equals(other, comp);
    }

    public bool Equals(TagValue obj)
    {
        if (obj is null)
        {
            return false;
        }

        // Compares `Value` with F# equivalence-relation semantics, under which a floating-point
        // NaN equals itself, keeping equality reflexive for use as a dictionary key.
        return string.Equals(Name, obj.Name)
            && string.Equals(Address, obj.Address)
            && DataType.Equals(obj.DataType)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Value, obj.Value)
            && DateTime.Equals(Timestamp, obj.Timestamp)
            && string.Equals(Quality, obj.Quality);
    }

    public override bool Equals(object obj)
    {
        return obj is TagValue other && Equals(other);
    }
}

/// <summary>
/// Event raised when a call changes state
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class CallStateTransitionEvent : IEquatable<CallStateTransitionEvent>, IStructuralEquatable, IComparable<CallStateTransitionEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Same seed and mixing scheme as `TagValue`, so hashes are built the same way across these
    /// types.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// Name of the call that changed
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string CallName { get; }
    
    /// <summary>
    /// Previous state of the call
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Status4 FromState { get; }
    
    /// <summary>
    /// New state of the call
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Status4 ToState { get; }
    
    /// <summary>
    /// Timestamp of the state change
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTime Timestamp { get; }
    
    /// <summary>
    /// Duration of the previous state in milliseconds (if applicable)
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<double> DurationMs { get; }

    /// <summary>
    /// Keeps all fields and properties of this type whenever this constructor survives trimming.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallStateTransitionEvent))]
    public CallStateTransitionEvent(string callName, Status4 fromState, Status4 toState, DateTime timestamp, FSharpOption<double> durationMs)
    {
        CallName = callName;
        FromState = fromState;
        ToState = toState;
        Timestamp = timestamp;
        // `DurationMs` may be None; F# represents None as null, and the generic hash and compare
        // helpers below handle that case.
        DurationMs = durationMs;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CallStateTransitionEvent, string>>(
            new PrintfFormat<FSharpFunc<CallStateTransitionEvent, string>, Unit, string, string, CallStateTransitionEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically by fields in declaration order, and the first nonzero result wins.
    /// For example, with equal `CallName` and `FromState` and `ToState` values 1 versus 2, the
    /// result is negative whatever the timestamps are. `CallName` is compared ordinally, so the
    /// order is culture-independent and null sorts first.
    /// </summary>
    private int CompareFields(CallStateTransitionEvent other, IComparer comp)
    {
        int result = string.CompareOrdinal(CallName, other.CallName);
        if (result != 0)
        {
            return result;
        }

        // The states are compared by their underlying integer values, not by name.
        result = ((int)FromState).CompareTo((int)other.FromState);
        if (result != 0)
        {
            return result;
        }

        result = ((int)ToState).CompareTo((int)other.ToState);
        if (result != 0)
        {
            return result;
        }

        result = DateTime.Compare(Timestamp, other.Timestamp);
        if (result != 0)
        {
            return result;
        }

        // Only `DurationMs` uses the supplied comparer; under F# generic comparison None sorts
        // before any Some value.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, DurationMs, other.DurationMs);
    }

    public int CompareTo(CallStateTransitionEvent obj)
    {
        if (obj is null)
        {
            // Every instance sorts after null.
            return 1;
        }

        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // The cast throws `InvalidCastException` for objects of another type; null passes the cast
        // and yields 1.
        return CompareTo((CallStateTransitionEvent)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // Same cast and null rules as the single-argument overload, but `comp` is forwarded into
        // `CompareFields`.
        CallStateTransitionEvent other = (CallStateTransitionEvent)obj;
        if (other is null)
        {
            return 1;
        }

        return CompareFields(other, comp);
    }

    private static int Combine(int hash, int value)
    {
        return HashSeed + (value + ((hash << 6) + (hash >> 2)));
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are folded in reverse declaration order, matching the scheme `TagValue` uses.
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, DurationMs));
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Timestamp));
        // Enum states contribute their integer value directly.
        hash = Combine(hash, (int)ToState);
        hash = Combine(hash, (int)FromState);
        hash = Combine(hash, CallName?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(CallStateTransitionEvent obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        // Compares the same five fields that ordering and hashing use, so equal instances compare
        // as 0 and hash alike.
        return string.Equals(CallName, obj.CallName)
            && FromState == obj.FromState
            && ToState == obj.ToState
            && DateTime.Equals(Timestamp, obj.Timestamp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, DurationMs, obj.DurationMs);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is CallStateTransitionEvent other && Equals(other, comp);
    }

    public bool Equals(CallStateTransitionEvent obj)
    {
        if (obj is null)
        {
            return false;
        }

        // The option field is compared with equivalence-relation semantics, so Some NaN equals
        // Some NaN.
        return string.Equals(CallName, obj.CallName)
            && FromState == obj.FromState
            && ToState == obj.ToState
            && DateTime.Equals(Timestamp, obj.Timestamp)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(DurationMs, obj.DurationMs);
    }

    public override bool Equals(object obj)
    {
        return obj is CallStateTransitionEvent other && Equals(other);
    }
}

/// <summary>
/// Event raised when input edges are detected
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public sealed class EdgeDetectionEvent : IEquatable<EdgeDetectionEvent>, IStructuralEquatable, IComparable<EdgeDetectionEvent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Same seed as the other two types.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// Call identification string
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string CallName { get; }
    
    /// <summary>
    /// True if input is listed in the Tag, false if in Edge
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool IsInTag { get; }
    
    /// <summary>
    /// Type of edge detected (Rising, Falling, or Both)
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public EdgeType EdgeType { get; }
    
    /// <summary>
    /// Timestamp when the edge was detected
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public DateTime Timestamp { get; }

    /// <summary>
    /// Keeps all fields and properties of this type whenever this constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EdgeDetectionEvent))]
    public EdgeDetectionEvent(string callName, bool isInTag, EdgeType edgeType, DateTime timestamp)
    {
        CallName = callName;
        IsInTag = isInTag;
        EdgeType = edgeType;
        Timestamp = timestamp;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EdgeDetectionEvent, string>>(
            new PrintfFormat<FSharpFunc<EdgeDetectionEvent, string>, Unit, string, string, EdgeDetectionEvent>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Fields are compared in declaration order, and this ordering takes no comparer argument.
    /// </summary>
    private int CompareFields(EdgeDetectionEvent other)
    {
        int result = string.CompareOrdinal(CallName, other.CallName);
        if (result != 0)
        {
            return result;
        }

        // false sorts before true; the difference of 0 and 1 yields -1, 0 or 1.
        result = (IsInTag ? 1 : 0) - (other.IsInTag ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        int left = (int)EdgeType;
        int right = (int)other.EdgeType;
        // Produces only -1, 0 or 1 instead of a raw difference; for example, left 2 and right 0
        // gives 1 - 0 = 1.
        result = (left > right ? 1 : 0) - (left < right ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        return DateTime.Compare(Timestamp, other.Timestamp);
    }

    public int CompareTo(EdgeDetectionEvent obj)
    {
        if (obj is null)
        {
            return 1;
        }

        return CompareFields(obj);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((EdgeDetectionEvent)obj);
    }

    /// <summary>
    /// The comparer is not used; the ordering is the same as `CompareTo(EdgeDetectionEvent)`.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        EdgeDetectionEvent other = (EdgeDetectionEvent)obj;
        if (other is null)
        {
            return 1;
        }

        return CompareFields(other);
    }

    private static int Combine(int hash, int value)
    {
        return HashSeed + (value + ((hash << 6) + (hash >> 2)));
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Timestamp));
        hash = Combine(hash, (int)EdgeType);
        // The bool contributes 0 or 1.
        hash = Combine(hash, IsInTag ? 1 : 0);
        hash = Combine(hash, CallName?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(EdgeDetectionEvent obj, IEqualityComparer comp)
    {
        // Ignores `comp` and uses the plain field comparison, since none of these fields is
        // object- or option-typed.
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is EdgeDetectionEvent other && Equals(other, comp);
    }

    public bool Equals(EdgeDetectionEvent obj)
    {
        if (obj is null)
        {
            return false;
        }

        // `Timestamp` equality compares ticks only, ignoring `DateTimeKind`.
        return string.Equals(CallName, obj.CallName)
            && IsInTag == obj.IsInTag
            && EdgeType == obj.EdgeType
            && DateTime.Equals(Timestamp, obj.Timestamp);
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or for any object that is not an `EdgeDetectionEvent`.
        return obj is EdgeDetectionEvent other && Equals(other);
    }
}
