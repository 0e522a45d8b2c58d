/*
 * Holds one abnormal-event record of ten values, read from and written to JSON under camelCase
 * names, and gives it value semantics over all ten fields. FSharp.Core attributes mark it as a
 * record with numbered fields. CLIMutable supplies the parameterless constructor and setters that
 * a JSON deserializer uses to fill it one property at a time. Equality, hashing and ordering all
 * walk the same fields, so two instances match only when every field matches. The properties stay
 * settable, so an instance changed after it goes into a hash set or sorted collection is no longer
 * found where it was stored.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AbnormalPayload : IEquatable<AbnormalPayload>, IStructuralEquatable, IComparable<AbnormalPayload>, IComparable, IStructuralComparable
{
    [JsonPropertyName("kind")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Kind { get; set; } = null!;

    [JsonPropertyName("kindValue")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int KindValue { get; set; }

    [JsonPropertyName("callId")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string CallId { get; set; } = null!;

    [JsonPropertyName("apiCallId")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string ApiCallId { get; set; } = null!;

    [JsonPropertyName("workId")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string WorkId { get; set; } = null!;

    [JsonPropertyName("elapsedMs")]
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int ElapsedMs { get; set; }

    [JsonPropertyName("observed")]
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool Observed { get; set; }

    [JsonPropertyName("mode")]
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public string Mode { get; set; } = null!;

    [JsonPropertyName("source")]
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public string Source { get; set; } = null!;

    /// <summary>
    /// Compared and equated by DateTime ticks only, so two values with equal ticks but a different
    /// DateTimeKind count as the same.
    /// </summary>
    [JsonPropertyName("timestampUtc")]
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public DateTime TimestampUtc { get; set; }

    /// <summary>
    /// DynamicDependency keeps every field and property of this type when trimming removes
    /// unreferenced members, so reflection-based serialization can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AbnormalPayload))]
    public AbnormalPayload(string kind, int kindValue, string callId, string apiCallId, string workId, int elapsedMs, bool observed, string mode, string source, DateTime timestampUtc)
    {
        // Arguments are stored as given, with no null or range checks; null strings are accepted
        // and are handled by comparison, hashing and equality.
        Kind = kind;
        KindValue = kindValue;
        CallId = callId;
        ApiCallId = apiCallId;
        WorkId = workId;
        ElapsedMs = elapsedMs;
        Observed = observed;
        Mode = mode;
        Source = source;
        TimestampUtc = timestampUtc;
    }

    /// <summary>
    /// Leaves the strings null, the numbers at zero and the timestamp at default(DateTime) until
    /// setters run, as happens when JSON is read into this type.
    /// </summary>
    public AbnormalPayload()
    {
    }

    public override string ToString()
    {
        // The F# "%+A" format prints the record with each field name and value.
        return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<AbnormalPayload, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<AbnormalPayload, string>, Unit, string, string, AbnormalPayload>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders lexicographically by field: Kind, KindValue, CallId, ApiCallId, WorkId, ElapsedMs,
    /// Observed, Mode, Source, then TimestampUtc, returning at the first nonzero result; for
    /// example, Kind "A" against "B" gives a negative result without reading any later field.
    /// </summary>
    public int CompareTo(AbnormalPayload? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // string.CompareOrdinal compares UTF-16 code units, ignores culture and sorts null
                // before any string; it can return any magnitude, so callers must test only the
                // sign.
                int result = string.CompareOrdinal(Kind, obj.Kind);
                if (result != 0)
                {
                    return result;
                }
                result = KindValue.CompareTo(obj.KindValue);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(CallId, obj.CallId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(ApiCallId, obj.ApiCallId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(WorkId, obj.WorkId);
                if (result != 0)
                {
                    return result;
                }
                result = ElapsedMs.CompareTo(obj.ElapsedMs);
                if (result != 0)
                {
                    return result;
                }
                // false sorts before true.
                result = Observed.CompareTo(obj.Observed);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Mode, obj.Mode);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Source, obj.Source);
                if (result != 0)
                {
                    return result;
                }
                return TimestampUtc.CompareTo(obj.TimestampUtc);
            }
            // A non-null instance sorts after null, and two nulls compare as 0.
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException for a non-null object of another type; null passes
    /// through to the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((AbnormalPayload)obj);
    }

    /// <summary>
    /// Uses the same field order as the typed CompareTo; the supplied comparer is used only for
    /// TimestampUtc, and the other fields use ordinal or built-in comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        AbnormalPayload abnormalPayload = (AbnormalPayload)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(Kind, abnormalPayload.Kind);
                if (result != 0)
                {
                    return result;
                }
                result = KindValue.CompareTo(abnormalPayload.KindValue);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(CallId, abnormalPayload.CallId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(ApiCallId, abnormalPayload.ApiCallId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(WorkId, abnormalPayload.WorkId);
                if (result != 0)
                {
                    return result;
                }
                result = ElapsedMs.CompareTo(abnormalPayload.ElapsedMs);
                if (result != 0)
                {
                    return result;
                }
                result = Observed.CompareTo(abnormalPayload.Observed);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Mode, abnormalPayload.Mode);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Source, abnormalPayload.Source);
                if (result != 0)
                {
                    return result;
                }
                return comp.Compare(TimestampUtc, abnormalPayload.TimestampUtc);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Folds each field's hash into num from the last field back to the first; each step adds a
    /// fixed constant, the field hash, num shifted left 6 and num shifted right 2. The comparer
    /// argument is not consulted.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            // Worked start: with num at 0 both shifted terms are 0, so the first step gives
            // -1640531527 plus the TimestampUtc hash; later sums can leave the int range and wrap
            // in the default unchecked context.
            int num = 0;
            num = -1640531527 + (TimestampUtc.GetHashCode() + ((num << 6) + (num >> 2)));
            // Null strings hash to 0 instead of throwing; string hashes in .NET vary between
            // process runs, so these results must not be stored or sent elsewhere.
            num = -1640531527 + ((Source == null ? 0 : Source.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((Mode == null ? 0 : Mode.GetHashCode()) + ((num << 6) + (num >> 2)));
            // Observed adds 1 for true and 0 for false; ElapsedMs and KindValue add their raw int
            // values.
            num = -1640531527 + ((Observed ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (ElapsedMs + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((WorkId == null ? 0 : WorkId.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((ApiCallId == null ? 0 : ApiCallId.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((CallId == null ? 0 : CallId.GetHashCode()) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (KindValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((Kind == null ? 0 : Kind.GetHashCode()) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Goes through the comparer-taking overload with F#'s generic equality comparer, so both hash
    /// paths agree and stay consistent with Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Kind is checked first and a mismatch returns false at once; the remaining fields are then
    /// tested in order with short-circuit &amp;&amp;, and only TimestampUtc goes through the
    /// supplied comparer.
    /// </summary>
    public bool Equals(AbnormalPayload? obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(Kind, obj.Kind))
                {
                    return KindValue == obj.KindValue
                        && string.Equals(CallId, obj.CallId)
                        && string.Equals(ApiCallId, obj.ApiCallId)
                        && string.Equals(WorkId, obj.WorkId)
                        && ElapsedMs == obj.ElapsedMs
                        && Observed == obj.Observed
                        && string.Equals(Mode, obj.Mode)
                        && string.Equals(Source, obj.Source)
                        && comp.Equals(TimestampUtc, obj.TimestampUtc);
                }
                return false;
            }
            return false;
        }
        // Reached only when this is null; equality then holds only for a null argument.
        return obj == null;
    }

    /// <summary>
    /// Gives false for null and for any object that is not this type, because the type pattern
    /// fails in both cases.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        AbnormalPayload abnormalPayload = this;
        if (obj is AbnormalPayload abnormalPayload2)
        {
            return abnormalPayload.Equals(abnormalPayload2, comp);
        }
        return false;
    }

    /// <summary>
    /// Makes the same field checks as the comparer overload but uses DateTime.Equals for the
    /// timestamp; a null argument gives false.
    /// </summary>
    public bool Equals(AbnormalPayload? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                return string.Equals(Kind, obj.Kind)
                    && KindValue == obj.KindValue
                    && string.Equals(CallId, obj.CallId)
                    && string.Equals(ApiCallId, obj.ApiCallId)
                    && string.Equals(WorkId, obj.WorkId)
                    && ElapsedMs == obj.ElapsedMs
                    && Observed == obj.Observed
                    && string.Equals(Mode, obj.Mode)
                    && string.Equals(Source, obj.Source)
                    && TimestampUtc.Equals(obj.TimestampUtc);
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Used by collections and object.Equals; it mirrors GetHashCode, so equal instances hash
    /// alike.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (obj is AbnormalPayload abnormalPayload)
        {
            return Equals(abnormalPayload);
        }
        return false;
    }
}
