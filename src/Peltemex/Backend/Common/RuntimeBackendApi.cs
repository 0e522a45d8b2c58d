/*
 * Defines three record-style commands for a simulation runtime: one advances simulated time, and
 * two set the lifecycle status of a work item or a call. Each command holds a
 * RuntimeCommandEnvelope and some payload fields, and implements typed, untyped and structural
 * equality, ordering and hashing by hand. Ordering checks the envelope first and then the payload
 * fields in declaration order. Hashing folds the payload fields in reverse order and the envelope
 * last. Any comparison, hash or equality check against a non-null command dereferences Envelope,
 * so the envelope must be set first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// Represents a command to advance the simulation runtime to a target time.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeAdvanceSimulationCommand : IEquatable<RuntimeAdvanceSimulationCommand>, IStructuralEquatable, IComparable<RuntimeAdvanceSimulationCommand>, IComparable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    /// <summary>
    /// Compared and hashed as a full 64-bit value; GetHashCode shows how it is folded to 32 bits.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public long TargetTimeMs { get; set; }

    public RuntimeAdvanceSimulationCommand(RuntimeCommandEnvelope envelope, long targetTimeMs)
    {
        Envelope = envelope;
        TargetTimeMs = targetTimeMs;
    }

    /// <summary>
    /// Leaves Envelope null and TargetTimeMs zero, so Envelope must be assigned before this
    /// instance is compared, hashed or tested for equality.
    /// </summary>
    public RuntimeAdvanceSimulationCommand()
    {
    }

    public override string ToString()
    {
        // The "%+A" format prints the record together with its field names, using F# printf
        // formatting.
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeAdvanceSimulationCommand, string>, Unit, string, string, RuntimeAdvanceSimulationCommand>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Both ordering paths share this method. The envelope decides unless it compares equal, and
    /// only then does TargetTimeMs decide. For example, equal envelopes with times 100 and 250 give
    /// a negative result.
    /// </summary>
    private int CompareFields(RuntimeAdvanceSimulationCommand other, IComparer comp)
    {
        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }
        return TargetTimeMs.CompareTo(other.TargetTimeMs);
    }

    public int CompareTo(RuntimeAdvanceSimulationCommand obj)
    {
        // Any non-null instance compares greater than null.
        if (obj == null)
        {
            return 1;
        }
        // This typed overload uses F#'s generic comparer for the envelope, while the structural
        // overload passes the caller's comparer through.
        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // This is a direct cast. A null argument reaches the typed overload and returns 1, and an
        // object of any other type throws InvalidCastException.
        return CompareTo((RuntimeAdvanceSimulationCommand)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeAdvanceSimulationCommand)obj;
        if (other == null)
        {
            return 1;
        }
        return CompareFields(other, comp);
    }

    /// <summary>
    /// Starts from 0 and, for each field, computes hash = -1640531527 + (fieldHash + (hash &lt;&lt;
    /// 6) + (hash &gt;&gt; 2)). Earlier steps are shifted into later ones, so the order in which
    /// fields are mixed changes the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The 64-bit time is reduced to 32 bits by XOR-ing its low and high halves. For
        // TargetTimeMs = 5 that gives 5 ^ 0 = 5, and with hash still 0 the next step yields
        // -1640531527 + 5 = -1640531522.
        long time = TargetTimeMs;
        hash = -1640531527 + (((int)time ^ (int)(time >> 32)) + ((hash << 6) + (hash >> 2)));
        // The envelope is mixed in last and receives the structural comparer, so its hash agrees
        // with Equals(obj, comp).
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        // The properties are settable. Changing a command that is stored as a dictionary key or in
        // a hash set changes this value, and the entry can no longer be found.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RuntimeAdvanceSimulationCommand obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }
        // The envelope is compared with the supplied comparer, and the time is compared by plain
        // value.
        return Envelope.Equals(obj.Envelope, comp) && TargetTimeMs == obj.TargetTimeMs;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Returns false for null or for any other type instead of throwing.
        return obj is RuntimeAdvanceSimulationCommand other && Equals(other, comp);
    }

    public bool Equals(RuntimeAdvanceSimulationCommand obj)
    {
        if (obj == null)
        {
            return false;
        }
        // Relies on the envelope's own Equals rather than a structural comparer.
        return Envelope.Equals(obj.Envelope) && TargetTimeMs == obj.TargetTimeMs;
    }

    public override bool Equals(object obj)
    {
        return obj is RuntimeAdvanceSimulationCommand other && Equals(other);
    }
}

/// <summary>
/// Represents a command to update a work item lifecycle state.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeWorkStateCommand : IEquatable<RuntimeWorkStateCommand>, IStructuralEquatable, IComparable<RuntimeWorkStateCommand>, IComparable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string WorkId { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string StatusName { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int StatusValue { get; set; }

    public RuntimeWorkStateCommand(RuntimeCommandEnvelope envelope, string workId, string statusName, int statusValue)
    {
        Envelope = envelope;
        WorkId = workId;
        StatusName = statusName;
        StatusValue = statusValue;
    }

    /// <summary>
    /// Leaves Envelope, WorkId and StatusName null and StatusValue zero. Envelope must be set
    /// before comparing, hashing or testing equality.
    /// </summary>
    public RuntimeWorkStateCommand()
    {
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeWorkStateCommand, string>, Unit, string, string, RuntimeWorkStateCommand>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by envelope, then WorkId, then StatusName, then StatusValue. The strings are compared
    /// ordinally by character code, so "A" sorts before "a" (65 &lt; 97), and a null string sorts
    /// before any non-null one.
    /// </summary>
    private int CompareFields(RuntimeWorkStateCommand other, IComparer comp)
    {
        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(WorkId, other.WorkId);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(StatusName, other.StatusName);
        if (result != 0)
        {
            return result;
        }
        return StatusValue.CompareTo(other.StatusValue);
    }

    public int CompareTo(RuntimeWorkStateCommand obj)
    {
        if (obj == null)
        {
            return 1;
        }
        // Non-null instances sort after null. The envelope is ordered with F#'s generic comparer.
        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // A direct cast: null returns 1 through the typed overload, and any other type throws
        // InvalidCastException.
        return CompareTo((RuntimeWorkStateCommand)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeWorkStateCommand)obj;
        if (other == null)
        {
            return 1;
        }
        return CompareFields(other, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Fields are folded in reverse declaration order: StatusValue, StatusName, WorkId, then
        // the envelope. For StatusValue = 0, the first step gives exactly -1640531527.
        hash = -1640531527 + (StatusValue + ((hash << 6) + (hash >> 2)));
        // A null string contributes 0. Strings use their own hash rather than comp, which matches
        // the ordinal string.Equals used in Equals.
        hash = -1640531527 + ((StatusName == null ? 0 : StatusName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((WorkId == null ? 0 : WorkId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RuntimeWorkStateCommand obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }
        // Only the envelope uses the supplied comparer. string.Equals is ordinal and treats two
        // null strings as equal, so null fields still match each other.
        return Envelope.Equals(obj.Envelope, comp)
            && string.Equals(WorkId, obj.WorkId)
            && string.Equals(StatusName, obj.StatusName)
            && StatusValue == obj.StatusValue;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is RuntimeWorkStateCommand other && Equals(other, comp);
    }

    public bool Equals(RuntimeWorkStateCommand obj)
    {
        if (obj == null)
        {
            return false;
        }
        // Like the structural overload, but the envelope uses its own Equals.
        return Envelope.Equals(obj.Envelope)
            && string.Equals(WorkId, obj.WorkId)
            && string.Equals(StatusName, obj.StatusName)
            && StatusValue == obj.StatusValue;
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or for a different type.
        return obj is RuntimeWorkStateCommand other && Equals(other);
    }
}

/// <summary>
/// Represents a command to update a call lifecycle state.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeCallStateCommand : IEquatable<RuntimeCallStateCommand>, IStructuralEquatable, IComparable<RuntimeCallStateCommand>, IComparable, IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public RuntimeCommandEnvelope Envelope { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string CallId { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string StatusName { get; set; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int StatusValue { get; set; }

    public RuntimeCallStateCommand(RuntimeCommandEnvelope envelope, string callId, string statusName, int statusValue)
    {
        Envelope = envelope;
        CallId = callId;
        StatusName = statusName;
        StatusValue = statusValue;
    }

    /// <summary>
    /// Leaves Envelope, CallId and StatusName null and StatusValue zero. Assign Envelope before any
    /// comparison, hash or equality check.
    /// </summary>
    public RuntimeCallStateCommand()
    {
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<RuntimeCallStateCommand, string>, Unit, string, string, RuntimeCallStateCommand>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The same ordering as the work-state command, with CallId taking WorkId's place: envelope,
    /// CallId, StatusName, then StatusValue. Strings are compared ordinally, with null first.
    /// </summary>
    private int CompareFields(RuntimeCallStateCommand other, IComparer comp)
    {
        int result = Envelope.CompareTo(other.Envelope, comp);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(CallId, other.CallId);
        if (result != 0)
        {
            return result;
        }
        result = string.CompareOrdinal(StatusName, other.StatusName);
        if (result != 0)
        {
            return result;
        }
        return StatusValue.CompareTo(other.StatusValue);
    }

    public int CompareTo(RuntimeCallStateCommand obj)
    {
        if (obj == null)
        {
            return 1;
        }
        return CompareFields(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
        // A direct cast: null returns 1, and a different type throws InvalidCastException.
        return CompareTo((RuntimeCallStateCommand)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (RuntimeCallStateCommand)obj;
        if (other == null)
        {
            return 1;
        }
        return CompareFields(other, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // The same reverse-order mixing as the work-state hash. Null CallId or StatusName
        // contributes 0, and the envelope is mixed last with comp.
        hash = -1640531527 + (StatusValue + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((StatusName == null ? 0 : StatusName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((CallId == null ? 0 : CallId.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (Envelope.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(RuntimeCallStateCommand obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }
        // Strings are compared ordinally and null-tolerantly. The comparer affects only the
        // envelope.
        return Envelope.Equals(obj.Envelope, comp)
            && string.Equals(CallId, obj.CallId)
            && string.Equals(StatusName, obj.StatusName)
            && StatusValue == obj.StatusValue;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is RuntimeCallStateCommand other && Equals(other, comp);
    }

    public bool Equals(RuntimeCallStateCommand obj)
    {
        if (obj == null)
        {
            return false;
        }
        return Envelope.Equals(obj.Envelope)
            && string.Equals(CallId, obj.CallId)
            && string.Equals(StatusName, obj.StatusName)
            && StatusValue == obj.StatusValue;
    }

    public override bool Equals(object obj)
    {
        // Returns false for null or any non-matching type.
        return obj is RuntimeCallStateCommand other && Equals(other);
    }
}
