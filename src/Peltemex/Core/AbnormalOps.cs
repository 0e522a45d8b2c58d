/*
 * Defines three immutable record types with F#-style structural equality, ordering and hashing: a
 * set of three optional Guid identifiers, a pair of millisecond bounds, and a record that combines
 * a kind, a target, a UTC timestamp, an optional elapsed time and an optional observed flag.
 * Comparison walks the fields in declaration order and returns the first nonzero result. Hashing
 * starts from zero and folds the fields through RecordSupport.Mix in reverse declaration order.
 * AbnormalRecord hands the target part of its equality, comparison and hash to AbnormalTarget,
 * passing the same comparer along.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Shared helpers used by all three record types for hash folding, three-way int ordering and text
/// rendering.
/// </summary>
internal static class RecordSupport
{
    /// <summary>
    /// Folds one field hash into the running accumulator by adding the hash, acc shifted left by 6
    /// and acc shifted right by 2, plus a fixed offset. For example, Mix(0, 5) gives -1640531527 +
    /// 5 = -1640531522. The shifts make the result depend on the order of the calls, so swapping
    /// two field values changes the hash.
    /// </summary>
    public static int Mix(int acc, int hash)
    {
        // The shifts and additions can exceed the int range for large accumulators, and unchecked
        // lets them wrap instead of throwing, even when the project builds with overflow checking.
        unchecked
        {
            return -1640531527 + (hash + ((acc << 6) + (acc >> 2)));
        }
    }

    /// <summary>
    /// Returns exactly -1, 0 or 1 by subtracting two booleans turned into 0 or 1, with no x - y
    /// subtraction that could overflow. For example, CompareInt(3, 7) = 0 - 1 = -1, and
    /// CompareInt(int.MinValue, 1) still gives -1.
    /// </summary>
    public static int CompareInt(int x, int y) => (x > y ? 1 : 0) - (x < y ? 1 : 0);

    /// <summary>
    /// Builds an F# printf formatter for "%+A" typed as a function from T to string, then invokes
    /// it on the value to get the structured F# text.
    /// </summary>
    public static string Format<T>(T value) =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
            new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(value);
}

/// <summary>
/// Three optional Guid identifiers, any mix of which may be present, compared, hashed and tested
/// for equality field by field.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AbnormalTarget : IEquatable<AbnormalTarget>, IStructuralEquatable, IComparable<AbnormalTarget>, IComparable, IStructuralComparable
{
    public AbnormalTarget(FSharpOption<Guid> callId, FSharpOption<Guid> apiCallId, FSharpOption<Guid> workId)
    {
        CallId = callId;
        ApiCallId = apiCallId;
        WorkId = workId;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<Guid> CallId { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<Guid> ApiCallId { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<Guid> WorkId { get; }

    public override string ToString() => RecordSupport.Format(this);

    public int CompareTo(AbnormalTarget obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type, but a null argument
    /// passes through and sorts this instance after it.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AbnormalTarget)obj);

    /// <summary>
    /// Orders by CallId, then ApiCallId, then WorkId, using F# generic comparison on the option
    /// values with the supplied comparer. A null other returns 1.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AbnormalTarget)obj;
        if (other is null)
        {
            return 1;
        }

        int result = LanguagePrimitives.GenericComparisonWithComparer(comp, CallId, other.CallId);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.GenericComparisonWithComparer(comp, ApiCallId, other.ApiCallId);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.GenericComparisonWithComparer(comp, WorkId, other.WorkId);
    }

    /// <summary>
    /// Mixes WorkId first and CallId last, the reverse of comparison order. Any change to this
    /// order changes every hash value, but the hash stays consistent with Equals as long as the
    /// same three fields are used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, WorkId));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, ApiCallId));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, CallId));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Short-circuits on the first field that differs and returns false for null. The comparer
    /// decides how the option values are compared.
    /// </summary>
    public bool Equals(AbnormalTarget obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        return LanguagePrimitives.GenericEqualityWithComparer(comp, CallId, obj.CallId)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, ApiCallId, obj.ApiCallId)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, WorkId, obj.WorkId);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is AbnormalTarget other && Equals(other, comp);

    /// <summary>
    /// Uses F# ER equality with no comparer, which is the path that the parameterless GetHashCode
    /// and Equals(object) rely on.
    /// </summary>
    public bool Equals(AbnormalTarget obj)
    {
        if (obj is null)
        {
            return false;
        }

        return LanguagePrimitives.GenericEqualityER(CallId, obj.CallId)
            && LanguagePrimitives.GenericEqualityER(ApiCallId, obj.ApiCallId)
            && LanguagePrimitives.GenericEqualityER(WorkId, obj.WorkId);
    }

    public override bool Equals(object obj) => obj is AbnormalTarget other && Equals(other);
}

/// <summary>
/// A pair of integer millisecond bounds. The constructor accepts any two ints and does not check
/// their order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RxTimingRange : IEquatable<RxTimingRange>, IStructuralEquatable, IComparable<RxTimingRange>, IComparable, IStructuralComparable
{
    public RxTimingRange(int minMs, int maxMs)
    {
        MinMs = minMs;
        MaxMs = maxMs;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int MinMs { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int MaxMs { get; }

    public override string ToString() => RecordSupport.Format(this);

    public int CompareTo(RxTimingRange obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RxTimingRange)obj);

    /// <summary>
    /// The comparer is never used, because both fields are plain ints that are compared with
    /// CompareInt, MinMs first.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RxTimingRange)obj;
        if (other is null)
        {
            return 1;
        }

        int result = RecordSupport.CompareInt(MinMs, other.MinMs);
        if (result != 0)
        {
            return result;
        }

        return RecordSupport.CompareInt(MaxMs, other.MaxMs);
    }

    /// <summary>
    /// MaxMs is mixed before MinMs. For example, with MaxMs = 200, the first step gives Mix(0, 200)
    /// = -1640531327, and MinMs is then folded into that value. The comparer is not consulted.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = RecordSupport.Mix(hash, MaxMs);
        hash = RecordSupport.Mix(hash, MinMs);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Int equality does not depend on a comparer, so this forwards to the plain field-by-field
    /// Equals.
    /// </summary>
    public bool Equals(RxTimingRange obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is RxTimingRange other && Equals(other, comp);

    public bool Equals(RxTimingRange obj) =>
        obj is not null && MinMs == obj.MinMs && MaxMs == obj.MaxMs;

    public override bool Equals(object obj) => obj is RxTimingRange other && Equals(other);
}

/// <summary>
/// A single entry combining a kind, the target it applies to, a UTC timestamp and two optional
/// values. It delegates nested target work to AbnormalTarget.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AbnormalRecord : IEquatable<AbnormalRecord>, IStructuralEquatable, IComparable<AbnormalRecord>, IComparable, IStructuralComparable
{
    public AbnormalRecord(AbnormalKind kind, AbnormalTarget target, DateTime timestampUtc, FSharpOption<int> elapsedMs, FSharpOption<bool> observed)
    {
        Kind = kind;
        Target = target;
        TimestampUtc = timestampUtc;
        ElapsedMs = elapsedMs;
        Observed = observed;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AbnormalKind Kind { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public AbnormalTarget Target { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public DateTime TimestampUtc { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<int> ElapsedMs { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<bool> Observed { get; }

    public override string ToString() => RecordSupport.Format(this);

    public int CompareTo(AbnormalRecord obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((AbnormalRecord)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AbnormalRecord)obj;
        if (other is null)
        {
            return 1;
        }

        // Kinds are ordered by their underlying integer values, so reordering the enum's numeric
        // values changes how records sort.
        int result = RecordSupport.CompareInt((int)Kind, (int)other.Kind);
        if (result != 0)
        {
            return result;
        }

        result = Target.CompareTo(other.Target, comp);
        if (result != 0)
        {
            return result;
        }

        // DateTime.Compare looks only at ticks, so two timestamps with the same ticks but
        // different DateTimeKind compare as equal here.
        result = DateTime.Compare(TimestampUtc, other.TimestampUtc);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.GenericComparisonWithComparer(comp, ElapsedMs, other.ElapsedMs);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.GenericComparisonWithComparer(comp, Observed, other.Observed);
    }

    /// <summary>
    /// Mixes Observed first and Kind last, in reverse field order. Target contributes its own
    /// comparer-based hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, Observed));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, ElapsedMs));
        hash = RecordSupport.Mix(hash, LanguagePrimitives.GenericHashWithComparer(comp, TimestampUtc));
        hash = RecordSupport.Mix(hash, Target.GetHashCode(comp));
        hash = RecordSupport.Mix(hash, (int)Kind);
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AbnormalRecord obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        // Checks the cheap enum comparison first and short-circuits at the first difference.
        // Timestamp equality, like the comparison, uses ticks only.
        return Kind == obj.Kind
            && Target.Equals(obj.Target, comp)
            && DateTime.Equals(TimestampUtc, obj.TimestampUtc)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, ElapsedMs, obj.ElapsedMs)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, Observed, obj.Observed);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is AbnormalRecord other && Equals(other, comp);

    public bool Equals(AbnormalRecord obj)
    {
        if (obj is null)
        {
            return false;
        }

        // Target.Equals here is AbnormalTarget's own ER-based equality, so no comparer is passed
        // down on this path.
        return Kind == obj.Kind
            && Target.Equals(obj.Target)
            && DateTime.Equals(TimestampUtc, obj.TimestampUtc)
            && LanguagePrimitives.GenericEqualityER(ElapsedMs, obj.ElapsedMs)
            && LanguagePrimitives.GenericEqualityER(Observed, obj.Observed);
    }

    public override bool Equals(object obj) => obj is AbnormalRecord other && Equals(other);
}
