/*
 * Four command records share one shape: a RuntimeCommandEnvelope plus the fields that name the
 * work item, call, flow tag or I/O value it carries. Each record sorts, hashes and tests equality
 * field by field. The envelope goes first, using the comparer or equality comparer passed in. The
 * other fields follow, with ordinal string rules or plain integer comparison. The typed and
 * untyped CompareTo overloads lead into the IComparer overload, and GetHashCode() leads into
 * GetHashCode(IEqualityComparer), so adding or reordering a field means editing all of those
 * bodies together.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// Pairs an envelope with a work identifier. Both properties have public setters, so an instance
/// stored as a dictionary key or set member must not be changed while stored, or its hash will no
/// longer match.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record RuntimeWorkCommand : IComparable<RuntimeWorkCommand>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string WorkId { get; set; }

    public RuntimeWorkCommand(RuntimeCommandEnvelope envelope, string workId)
    {
        Envelope = envelope;
        WorkId = workId;
    }

    /// <summary>
    /// Leaves Envelope at its default value and WorkId null; the comparison, hash and equality
    /// below all accept a null WorkId.
    /// </summary>
    public RuntimeWorkCommand()
    {
    }

    /// <summary>
    /// Formats the whole record with F#'s structured %+A printer instead of the text a C# record
    /// would generate.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeWorkCommand, string>, Unit, string, string, RuntimeWorkCommand>("%+A")).Invoke(this);

    public int CompareTo(RuntimeWorkCommand other) => CompareTo(other, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument passes the cast and reaches the null check below, which returns 1; an object
    /// of another type throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RuntimeWorkCommand)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeWorkCommand)obj;
        // Any instance sorts after null.
        if (other is null)
        {
            return 1;
        }

        // Envelope decides the order first; WorkId only breaks ties between equal envelopes.
        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }

        // Ordinal comparison orders by UTF-16 code unit, so "B" sorts before "a". A null WorkId
        // sorts before any non-null one, and two nulls compare equal.
        return string.CompareOrdinal(WorkId, other.WorkId);
    }

    /// <summary>
    /// Fields are mixed in reverse order of declaration: WorkId first, Envelope last. Only Envelope
    /// receives comp; the string hash is taken directly, and overflow wraps in the default
    /// unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // With hash still 0, both shift terms are 0, so this step yields -1640531527 plus WorkId's
        // hash; a null WorkId gives exactly -1640531527.
        hash = -1640531527 + ((WorkId?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        // The previous value, shifted left by 6 and right by 2, is added before the envelope hash,
        // so swapping the two field hashes changes the result.
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null or another type returns false without reading any field. The static string.Equals is
    /// ordinal and accepts nulls, so two null WorkIds are equal. The record's own
    /// Equals(RuntimeWorkCommand) and == operator do not pass through here.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is not RuntimeWorkCommand other)
        {
            return false;
        }

        return Envelope.Equals(other.Envelope, comp) && string.Equals(WorkId, other.WorkId);
    }
}

/// <summary>
/// Same layout and rules as RuntimeWorkCommand, with CallId in place of WorkId for ordering,
/// hashing and equality.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record RuntimeCallCommand : IComparable<RuntimeCallCommand>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string CallId { get; set; }

    public RuntimeCallCommand(RuntimeCommandEnvelope envelope, string callId)
    {
        Envelope = envelope;
        CallId = callId;
    }

    public RuntimeCallCommand()
    {
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeCallCommand, string>, Unit, string, string, RuntimeCallCommand>("%+A")).Invoke(this);

    public int CompareTo(RuntimeCallCommand other) => CompareTo(other, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RuntimeCallCommand)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeCallCommand)obj;
        if (other is null)
        {
            return 1;
        }

        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }

        // Ties between equal envelopes are broken by ordinal CallId comparison, with null CallIds
        // first.
        return string.CompareOrdinal(CallId, other.CallId);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + ((CallId?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is not RuntimeCallCommand other)
        {
            return false;
        }

        return Envelope.Equals(other.Envelope, comp) && string.Equals(CallId, other.CallId);
    }
}

/// <summary>
/// Three fields: ordering goes envelope, then name (ordinal), then value (numeric).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record RuntimeFlowTagCommand : IComparable<RuntimeFlowTagCommand>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string FlowTagName { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int FlowTagValue { get; set; }

    public RuntimeFlowTagCommand(RuntimeCommandEnvelope envelope, string flowTagName, int flowTagValue)
    {
        Envelope = envelope;
        FlowTagName = flowTagName;
        FlowTagValue = flowTagValue;
    }

    public RuntimeFlowTagCommand()
    {
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeFlowTagCommand, string>, Unit, string, string, RuntimeFlowTagCommand>("%+A")).Invoke(this);

    public int CompareTo(RuntimeFlowTagCommand other) => CompareTo(other, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RuntimeFlowTagCommand)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeFlowTagCommand)obj;
        if (other is null)
        {
            return 1;
        }

        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }

        // The name is only consulted when the envelopes compare equal.
        result = string.CompareOrdinal(FlowTagName, other.FlowTagName);
        if (result != 0)
        {
            return result;
        }

        // Numeric comparison, so -5 sorts before 3 regardless of how the names compared.
        return FlowTagValue.CompareTo(other.FlowTagValue);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // FlowTagValue enters the hash as its own value. With FlowTagValue 1, this step gives
        // -1640531527 + 1 = -1640531526, which then feeds the shifts for the name's hash.
        hash = -1640531527 + (FlowTagValue + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((FlowTagName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is not RuntimeFlowTagCommand other)
        {
            return false;
        }

        // Comparison stops at the first mismatch, so the name and value are not read once the
        // envelopes differ.
        return Envelope.Equals(other.Envelope, comp)
            && string.Equals(FlowTagName, other.FlowTagName)
            && FlowTagValue == other.FlowTagValue;
    }
}

/// <summary>
/// Ties on the envelope are broken by ApiCallId, then by Value; both string fields use ordinal
/// comparison.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record RuntimeIOValueCommand : IComparable<RuntimeIOValueCommand>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ApiCallId { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Value { get; set; }

    public RuntimeIOValueCommand(RuntimeCommandEnvelope envelope, string apiCallId, string value)
    {
        Envelope = envelope;
        ApiCallId = apiCallId;
        Value = value;
    }

    public RuntimeIOValueCommand()
    {
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeIOValueCommand, string>, Unit, string, string, RuntimeIOValueCommand>("%+A")).Invoke(this);

    public int CompareTo(RuntimeIOValueCommand other) => CompareTo(other, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((RuntimeIOValueCommand)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeIOValueCommand)obj;
        if (other is null)
        {
            return 1;
        }

        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(ApiCallId, other.ApiCallId);
        if (result != 0)
        {
            return result;
        }

        // Value is reached only when both the envelope and ApiCallId compare equal.
        return string.CompareOrdinal(Value, other.Value);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Value is hashed first, then ApiCallId, then Envelope, which is the reverse of the
        // comparison order; null strings contribute 0.
        hash = -1640531527 + ((Value?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((ApiCallId?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is not RuntimeIOValueCommand other)
        {
            return false;
        }

        // All three fields must match. A null Value equals only another null Value.
        return Envelope.Equals(other.Envelope, comp)
            && string.Equals(ApiCallId, other.ApiCallId)
            && string.Equals(Value, other.Value);
    }
}
