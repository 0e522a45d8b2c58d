/*
 * Defines serializable command records that each carry a RuntimeCommandEnvelope (session, model
 * hash, generation, mode and command id) plus data for that command. Each record has a total
 * ordering: the envelope is compared first, field by field, with ordinal string comparison, and
 * only on a tie are the command's own fields compared. A null instance sorts before any instance.
 * RuntimeStepBatchCommand replaces the record's built-in equality and hashing so that its id array
 * is compared by contents rather than by reference.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Identity shared by the command records. The structural equality and hash overloads ignore the
/// comparer they receive and fall back to the record's own members.
/// </summary>
[Serializable]
[CLIMutable]
public sealed record RuntimeCommandEnvelope : IComparable<RuntimeCommandEnvelope>, IComparable, IStructuralEquatable, IStructuralComparable
{
    public string SessionId { get; set; }

    public string ModelHash { get; set; }

    public int Generation { get; set; }

    public string Mode { get; set; }

    public string CommandId { get; set; }

    /// <summary>
    /// Tells the trimmer to keep every field and property of this type whenever this constructor is
    /// kept, so members reached only through reflection are not removed.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeCommandEnvelope))]
    public RuntimeCommandEnvelope(string sessionId, string modelHash, int generation, string mode, string commandId)
    {
        this.SessionId = sessionId;
        this.ModelHash = modelHash;
        this.Generation = generation;
        this.Mode = mode;
        this.CommandId = commandId;
    }

    /// <summary>Initializes a new instance of the <see cref="RuntimeCommandEnvelope"/> class.</summary>
    public RuntimeCommandEnvelope() : this(default, default, default, default, default)
    {
    }

    /// <summary>
    /// Fields are compared in declaration order, and the first difference decides the result. For
    /// example, with equal SessionId and ModelHash, Generation 3 against 5 returns a negative value
    /// whatever Mode and CommandId hold. Ordinal comparison goes by character code, so "B" sorts
    /// before "a", and a null string sorts before any non-null one.
    /// </summary>
    public int CompareTo(RuntimeCommandEnvelope obj)
    {
        if (obj is null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(this.SessionId, obj.SessionId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(this.ModelHash, obj.ModelHash);
        if (result != 0)
        {
            return result;
        }

        result = this.Generation.CompareTo(obj.Generation);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(this.Mode, obj.Mode);
        if (result != 0)
        {
            return result;
        }

        return string.CompareOrdinal(this.CommandId, obj.CommandId);
    }

    /// <summary>
    /// A null argument casts to null and returns 1. An object of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((RuntimeCommandEnvelope)obj);
    }

    /// <summary>
    /// The comparers are not needed because every field is a string or an int.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        obj is null ? 1 : RecordComparison.CompareRuntimeCommandEnvelopeDirect(this, (RuntimeCommandEnvelope)obj, null);

    /// <summary>
    /// Uses the record's generated hash, which stays consistent with the generated equality used by
    /// Equals below.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this.GetHashCode();

    public bool Equals(object obj, IEqualityComparer comp) => obj is RuntimeCommandEnvelope other && this.Equals(other);
}

[Serializable]
[CLIMutable]
public sealed record RuntimeEmptyCommand : IComparable<RuntimeEmptyCommand>, IComparable
{
    public RuntimeCommandEnvelope Envelope { get; set; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeEmptyCommand))]
    public RuntimeEmptyCommand(RuntimeCommandEnvelope envelope)
    {
        this.Envelope = envelope;
    }

    /// <summary>Initializes a new instance of the <see cref="RuntimeEmptyCommand"/> class.</summary>
    public RuntimeEmptyCommand() : this(default(RuntimeCommandEnvelope))
    {
    }

    public int CompareTo(RuntimeEmptyCommand obj)
    {
        if (obj is null)
        {
            return 1;
        }

        // Comparer.Default handles null envelopes: null sorts before non-null, and two nulls are
        // equal. Otherwise it calls the envelope's CompareTo.
        return Comparer<RuntimeCommandEnvelope>.Default.Compare(this.Envelope, obj.Envelope);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((RuntimeEmptyCommand)obj);
    }
}

[Serializable]
[CLIMutable]
public sealed record RuntimeStepPolicyCommand : IComparable<RuntimeStepPolicyCommand>, IComparable
{
    public RuntimeCommandEnvelope Envelope { get; set; }

    public string SelectedSourceWorkId { get; set; }

    public bool AutoStartSources { get; set; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeStepPolicyCommand))]
    public RuntimeStepPolicyCommand(RuntimeCommandEnvelope envelope, string selectedSourceWorkId, bool autoStartSources)
    {
        this.Envelope = envelope;
        this.SelectedSourceWorkId = selectedSourceWorkId;
        this.AutoStartSources = autoStartSources;
    }

    /// <summary>Initializes a new instance of the <see cref="RuntimeStepPolicyCommand"/> class.</summary>
    public RuntimeStepPolicyCommand() : this(default, default, default)
    {
    }

    public int CompareTo(RuntimeStepPolicyCommand obj)
    {
        if (obj is null)
        {
            return 1;
        }

        // The envelope decides first. SelectedSourceWorkId is compared only when the envelopes
        // tie, and the flag only when both tie.
        int result = Comparer<RuntimeCommandEnvelope>.Default.Compare(this.Envelope, obj.Envelope);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(this.SelectedSourceWorkId, obj.SelectedSourceWorkId);
        if (result != 0)
        {
            return result;
        }

        // Orders false before true. The result is always -1, 0 or 1.
        return (this.AutoStartSources ? 1 : 0) - (obj.AutoStartSources ? 1 : 0);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((RuntimeStepPolicyCommand)obj);
    }
}

[Serializable]
[CLIMutable]
public sealed record RuntimeStepBatchCommand : IComparable<RuntimeStepBatchCommand>, IComparable
{
    public RuntimeCommandEnvelope Envelope { get; set; }

    public string[] BatchIds { get; set; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeStepBatchCommand))]
    public RuntimeStepBatchCommand(RuntimeCommandEnvelope envelope, string[] batchIds)
    {
        this.Envelope = envelope;
        this.BatchIds = batchIds;
    }

    /// <summary>Initializes a new instance of the <see cref="RuntimeStepBatchCommand"/> class.</summary>
    public RuntimeStepBatchCommand() : this(default, default)
    {
    }

    /// <summary>
    /// The generated record equality would compare BatchIds by reference. This replacement makes
    /// two commands equal when their arrays hold the same ids in the same order, even if they are
    /// different instances. Two null arrays are also equal.
    /// </summary>
    public bool Equals(RuntimeStepBatchCommand obj)
    {
        if (obj is null)
        {
            return false;
        }

        return EqualityComparer<RuntimeCommandEnvelope>.Default.Equals(this.Envelope, obj.Envelope)
            && StructuralComparisons.StructuralEqualityComparer.Equals(this.BatchIds, obj.BatchIds);
    }

    public override int GetHashCode()
    {
        // Hashes the array contents, not the reference, so commands that are equal under Equals
        // above get equal hash codes.
        return HashCode.Combine(this.Envelope, StructuralComparisons.StructuralEqualityComparer.GetHashCode(this.BatchIds));
    }

    public int CompareTo(RuntimeStepBatchCommand obj)
    {
        if (obj is null)
        {
            return 1;
        }

        int result = Comparer<RuntimeCommandEnvelope>.Default.Compare(this.Envelope, obj.Envelope);
        if (result != 0)
        {
            return result;
        }

        return CompareBatchIds(this.BatchIds, obj.BatchIds);
    }

    public int CompareTo(object obj)
    {
        return this.CompareTo((RuntimeStepBatchCommand)obj);
    }

    /// <summary>
    /// Orders id arrays by null first, then by length, then element by element. For example, ["z"]
    /// sorts before ["a","b"] because it is shorter. ["a","c"] sorts after ["a","b"] because the
    /// second element decides.
    /// </summary>
    private static int CompareBatchIds(string[] left, string[] right)
    {
        if (left is null || right is null)
        {
            // Two nulls give 0. A null left against a non-null right gives 0 - 1 = -1, and the
            // reverse gives 1.
            return (left is null ? 0 : 1) - (right is null ? 0 : 1);
        }

        int result = left.Length.CompareTo(right.Length);
        // The loop only runs while the lengths are equal, so indexing right[i] stays in range. It
        // stops at the first element that differs.
        for (int i = 0; result == 0 && i < left.Length; i++)
        {
            result = string.CompareOrdinal(left[i], right[i]);
        }

        return result;
    }
}
