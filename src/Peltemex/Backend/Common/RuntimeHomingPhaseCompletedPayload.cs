/*
 * Carries a session id, model hash, generation, mode and a DateTime as a mutable record with value
 * semantics. Equality, hashing and ordering all read these five properties, so instances with
 * equal values act as the same key and sort in a fixed order. ToString renders the values through
 * the FSharp.Core structured printer.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeHomingPhaseCompletedPayload :
    IEquatable<RuntimeHomingPhaseCompletedPayload>,
    IStructuralEquatable,
    IComparable<RuntimeHomingPhaseCompletedPayload>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Every property has a public setter, so changing one after the instance is stored in a hashed
    /// collection changes its hash and leaves the entry unreachable.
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
    public DateTime TimestampUtc { get; set; }

    /// <summary>
    /// DynamicDependency keeps all fields and properties of this type when the app is trimmed, for
    /// code that reads them by reflection.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeHomingPhaseCompletedPayload))]
    public RuntimeHomingPhaseCompletedPayload(
        string sessionId,
        string modelHash,
        int generation,
        string mode,
        DateTime timestampUtc)
    {
        SessionId = sessionId;
        ModelHash = modelHash;
        Generation = generation;
        Mode = mode;
        TimestampUtc = timestampUtc;
    }

    /// <summary>
    /// Leaves the strings null, Generation zero and TimestampUtc at DateTime.MinValue until the
    /// setters run.
    /// </summary>
    public RuntimeHomingPhaseCompletedPayload() { }

    public override string ToString()
    {
        // %+A produces a structured layout with field names; the format is rebuilt on each call.
        var format = new PrintfFormat<FSharpFunc<RuntimeHomingPhaseCompletedPayload, string>, Unit, string, string, RuntimeHomingPhaseCompletedPayload>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeHomingPhaseCompletedPayload, string>>(format).Invoke(this);
    }

    /// <summary>
    /// Stops at the first differing field in declaration order. Strings compare ordinally with null
    /// first. DateTime.CompareTo compares ticks only, so two timestamps with the same ticks but
    /// different Kind compare as 0.
    /// </summary>
    private int CompareFields(RuntimeHomingPhaseCompletedPayload other)
    {
        int result = string.CompareOrdinal(SessionId, other.SessionId);
        if (result != 0) return result;
        result = string.CompareOrdinal(ModelHash, other.ModelHash);
        if (result != 0) return result;
        result = Generation.CompareTo(other.Generation);
        if (result != 0) return result;
        result = string.CompareOrdinal(Mode, other.Mode);
        if (result != 0) return result;
        return TimestampUtc.CompareTo(other.TimestampUtc);
    }

    public int CompareTo(RuntimeHomingPhaseCompletedPayload obj)
    {
        // Returning 1 ranks this instance after null.
        if (obj == null) return 1;
        return CompareFields(obj);
    }

    public int CompareTo(object obj)
    {
        // A null argument yields 1; an object of another type makes the cast throw
        // InvalidCastException.
        return CompareTo((RuntimeHomingPhaseCompletedPayload)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeHomingPhaseCompletedPayload)obj;
        if (other == null) return 1;
        return CompareFields(other);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Folds TimestampUtc first and SessionId last, shifting the running value each step and
        // adding the seed. With hash at 0 and a timestamp hash of h, the first step gives seed +
        // h. Null strings add 0, and the sums wrap unless checked arithmetic is enabled.
        const int seed = -1640531527;
        int hash = 0;
        hash = seed + (TimestampUtc.GetHashCode() + ((hash << 6) + (hash >> 2)));
        hash = seed + ((Mode == null ? 0 : Mode.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + (Generation + ((hash << 6) + (hash >> 2)));
        hash = seed + ((ModelHash == null ? 0 : ModelHash.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = seed + ((SessionId == null ? 0 : SessionId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        // Shares the structural overload so both hash paths agree.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RuntimeHomingPhaseCompletedPayload obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Returns false for null or for any other type.
        var other = obj as RuntimeHomingPhaseCompletedPayload;
        if (other != null)
        {
            return Equals(other, comp);
        }
        return false;
    }

    public bool Equals(RuntimeHomingPhaseCompletedPayload obj)
    {
        if (obj == null) return false;
        // DateTime.Equals compares ticks and ignores Kind, so a Local and a Utc value with equal
        // ticks count as equal. Strings use ordinal equality, with two nulls equal.
        return string.Equals(SessionId, obj.SessionId)
            && string.Equals(ModelHash, obj.ModelHash)
            && Generation == obj.Generation
            && string.Equals(Mode, obj.Mode)
            && DateTime.Equals(TimestampUtc, obj.TimestampUtc);
    }

    public override bool Equals(object obj)
    {
        var other = obj as RuntimeHomingPhaseCompletedPayload;
        if (other != null)
        {
            return Equals(other);
        }
        return false;
    }
}
