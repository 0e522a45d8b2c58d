/*
 * Carries eight values (session id, model hash, generation, mode, call id, call name, a
 * millisecond timeout and a millisecond clock reading) as a mutable record with value semantics.
 * Equality, hashing and ordering all read the same eight properties, so instances with equal
 * values act as the same key and sort in a fixed order. ToString renders the values through the
 * FSharp.Core structured printer.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeCallTimeoutPayload :
    IEquatable<RuntimeCallTimeoutPayload>,
    IStructuralEquatable,
    IComparable<RuntimeCallTimeoutPayload>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Every property has a public setter, so changing one after the instance goes into a hash set
    /// or dictionary changes its hash and leaves the entry unreachable.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string SessionId { get; set; } = default!;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ModelHash { get; set; } = default!;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Generation { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Mode { get; set; } = default!;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string CallId { get; set; } = default!;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string CallName { get; set; } = default!;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public int TimeoutMs { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public long ClockMs { get; set; }

    /// <summary>
    /// DynamicDependency keeps all fields and properties of this type when the app is trimmed, so
    /// code that reads them by reflection still finds them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeCallTimeoutPayload))]
    public RuntimeCallTimeoutPayload(
        string sessionId,
        string modelHash,
        int generation,
        string mode,
        string callId,
        string callName,
        int timeoutMs,
        long clockMs)
    {
        SessionId = sessionId;
        ModelHash = modelHash;
        Generation = generation;
        Mode = mode;
        CallId = callId;
        CallName = callName;
        TimeoutMs = timeoutMs;
        ClockMs = clockMs;
    }

    /// <summary>
    /// Leaves every string null and the numbers zero until the setters run; the comparison, hash
    /// and equality members below all accept null strings.
    /// </summary>
    public RuntimeCallTimeoutPayload() { }

    public override string ToString()
    {
        // %+A asks the FSharp.Core printer for a structured layout that includes field names; the
        // format object is rebuilt on each call.
        var format = new PrintfFormat<FSharpFunc<RuntimeCallTimeoutPayload, string>, Unit, string, string, RuntimeCallTimeoutPayload>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeCallTimeoutPayload, string>>(format).Invoke(this);
    }

    /// <summary>
    /// Compares in declaration order and returns at the first difference: SessionId "a" against "b"
    /// gives a negative result without reading ModelHash. Strings compare ordinally, and null sorts
    /// before any non-null string.
    /// </summary>
    private int CompareFields(RuntimeCallTimeoutPayload other)
    {
        int result = string.CompareOrdinal(SessionId, other.SessionId);
        if (result != 0) return result;
        result = string.CompareOrdinal(ModelHash, other.ModelHash);
        if (result != 0) return result;
        result = Generation.CompareTo(other.Generation);
        if (result != 0) return result;
        result = string.CompareOrdinal(Mode, other.Mode);
        if (result != 0) return result;
        result = string.CompareOrdinal(CallId, other.CallId);
        if (result != 0) return result;
        result = string.CompareOrdinal(CallName, other.CallName);
        if (result != 0) return result;
        result = TimeoutMs.CompareTo(other.TimeoutMs);
        if (result != 0) return result;
        return ClockMs.CompareTo(other.ClockMs);
    }

    public int CompareTo(RuntimeCallTimeoutPayload obj)
    {
        // Returning 1 ranks this instance after null, so nulls sort first.
        if (obj == null) return 1;
        return CompareFields(obj);
    }

    public int CompareTo(object obj)
    {
        // A null argument casts to null and yields 1; an object of another type makes the cast
        // throw InvalidCastException.
        return CompareTo((RuntimeCallTimeoutPayload)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeCallTimeoutPayload)obj;
        if (other == null) return 1;
        return CompareFields(other);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Folds the fields in reverse declaration order, ClockMs first: each step shifts the
        // running value, adds the field's hash and adds the seed. Starting from 0 with ClockMs 0,
        // the first step leaves hash equal to the seed. Null strings add 0. The sums wrap unless
        // the build enables checked arithmetic. string.GetHashCode differs between .NET Core
        // processes, so these values should not be stored.
        const int seed = -1640531527;
        int hash = 0;
        hash = seed + (ClockMs.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = seed + (TimeoutMs + ((hash << 6) + (hash >> 2)));
        hash = seed + ((CallName == null ? 0 : CallName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + ((CallId == null ? 0 : CallId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + ((Mode == null ? 0 : Mode.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + (Generation + ((hash << 6) + (hash >> 2)));
        hash = seed + ((ModelHash == null ? 0 : ModelHash.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + ((SessionId == null ? 0 : SessionId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        // Goes through the structural overload so both hash entry points return the same number.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RuntimeCallTimeoutPayload obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Returns false for null or for any other type.
        var other = obj as RuntimeCallTimeoutPayload;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(RuntimeCallTimeoutPayload obj)
    {
        if (obj == null) return false;
        // string.Equals is ordinal and treats two nulls as equal. This matches CompareFields,
        // where the same values give 0.
        return string.Equals(SessionId, obj.SessionId)
            && string.Equals(ModelHash, obj.ModelHash)
            && Generation == obj.Generation
            && string.Equals(Mode, obj.Mode)
            && string.Equals(CallId, obj.CallId)
            && string.Equals(CallName, obj.CallName)
            && TimeoutMs == obj.TimeoutMs
            && ClockMs == obj.ClockMs;
    }

    public override bool Equals(object obj)
    {
        var other = obj as RuntimeCallTimeoutPayload;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }
}
