/*
 * Defines three mutable record types for the backend runtime. The first describes a rejected
 * command for a session, model hash and generation. The other two each pair an id with a named
 * numeric value, one for a status and one for a flow tag. Each type gets value semantics in
 * hand-written code: Equals compares every field, CompareTo orders field by field in declaration
 * order, and GetHashCode folds every field through a private Mix step. ToString renders each
 * record through FSharp.Core's %+A formatter, and no state is shared between types or instances.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Record of a rejected command. Two instances are equal only when all seven properties match, with
/// strings compared ordinally and the timestamp compared by DateTime.Equals, which looks at ticks
/// and not at Kind.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeCommandRejectedPayload :
    IEquatable<RuntimeCommandRejectedPayload>,
    IStructuralEquatable,
    IComparable<RuntimeCommandRejectedPayload>,
    IComparable,
    IStructuralComparable
{
    /// <summary>
    /// Every property is settable and every one feeds Equals and GetHashCode, so an instance held
    /// as a dictionary key or set member must not be changed while stored.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string SessionId { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ModelHash { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Generation { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Mode { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string CommandId { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string Reason { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public DateTime TimestampUtc { get; set; }

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed away, so code
    /// that reads them by reflection still finds them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeCommandRejectedPayload))]
    public RuntimeCommandRejectedPayload(
        string sessionId,
        string modelHash,
        int generation,
        string mode,
        string commandId,
        string reason,
        DateTime timestampUtc)
    {
        SessionId = sessionId;
        ModelHash = modelHash;
        Generation = generation;
        Mode = mode;
        CommandId = commandId;
        Reason = reason;
        TimestampUtc = timestampUtc;
    }

    /// <summary>
    /// Leaves the strings null, Generation at 0 and TimestampUtc at DateTime.MinValue. The
    /// comparison, hashing and equality members below all accept null strings.
    /// </summary>
    public RuntimeCommandRejectedPayload() { }

    /// <summary>
    /// %+A prints the record with its field names, using FSharp.Core's printf machinery.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeCommandRejectedPayload, string>>(
            new PrintfFormat<FSharpFunc<RuntimeCommandRejectedPayload, string>, Unit, string, string, RuntimeCommandRejectedPayload>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Orders by SessionId, ModelHash, Generation, Mode, CommandId, Reason, then TimestampUtc,
    /// returning at the first field that differs. Any instance sorts after null, and CompareOrdinal
    /// puts a null string before any non-null one.
    /// </summary>
    public int CompareTo(RuntimeCommandRejectedPayload obj)
    {
        if (obj == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(SessionId, obj.SessionId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(ModelHash, obj.ModelHash);
        if (result != 0)
        {
            return result;
        }

        // Yields -1, 0 or 1 without subtracting the two ints, so extreme values cannot overflow;
        // for example, 5 against 3 gives 1 - 0 = 1.
        result = (Generation > obj.Generation ? 1 : 0) - (Generation < obj.Generation ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(Mode, obj.Mode);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(CommandId, obj.CommandId);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(Reason, obj.Reason);
        if (result != 0)
        {
            return result;
        }

        // DateTime.CompareTo compares ticks, so times with equal ticks but different Kind compare
        // as 0, which agrees with Equals.
        return TimestampUtc.CompareTo(obj.TimestampUtc);
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type; a null argument casts to
    /// null and so compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RuntimeCommandRejectedPayload)obj);

    /// <summary>
    /// The supplied comparer is ignored, so ordering is always the fixed field order above.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((RuntimeCommandRejectedPayload)obj);

    /// <summary>
    /// Folds fields in reverse declaration order starting from 0, with null strings contributing 0,
    /// and ignores the comparer. Every field hashed here is also checked in Equals, so equal
    /// instances get equal hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Mix(hash, TimestampUtc.GetHashCode());
        hash = Mix(hash, Reason == null ? 0 : Reason.GetHashCode());
        hash = Mix(hash, CommandId == null ? 0 : CommandId.GetHashCode());
        hash = Mix(hash, Mode == null ? 0 : Mode.GetHashCode());
        hash = Mix(hash, Generation);
        hash = Mix(hash, ModelHash == null ? 0 : ModelHash.GetHashCode());
        hash = Mix(hash, SessionId == null ? 0 : SessionId.GetHashCode());
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored, so structural equality is the same as the typed Equals.
    /// </summary>
    public bool Equals(RuntimeCommandRejectedPayload obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is RuntimeCommandRejectedPayload other && Equals(other, comp);

    /// <summary>
    /// A null argument returns false. The static string.Equals is ordinal and treats two nulls as
    /// equal.
    /// </summary>
    public bool Equals(RuntimeCommandRejectedPayload obj) =>
        obj != null
        && string.Equals(SessionId, obj.SessionId)
        && string.Equals(ModelHash, obj.ModelHash)
        && Generation == obj.Generation
        && string.Equals(Mode, obj.Mode)
        && string.Equals(CommandId, obj.CommandId)
        && string.Equals(Reason, obj.Reason)
        && DateTime.Equals(TimestampUtc, obj.TimestampUtc);

    public override bool Equals(object obj) =>
        obj is RuntimeCommandRejectedPayload other && Equals(other);

    /// <summary>
    /// Adds the running hash shifted left by 6, the running hash shifted right by 2, the new value
    /// and a fixed constant. Arithmetic is unchecked, so overflow wraps; for example, Mix(0, 5) =
    /// -1640531527 + 5 = -1640531522.
    /// </summary>
    private static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}

/// <summary>
/// Pairs an Id with a status name and numeric value, using the same hand-written equality, ordering
/// and hashing as the payload above. Instances are ordered by Id, then StatusName, then
/// StatusValue.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeGuidStatus :
    IEquatable<RuntimeGuidStatus>,
    IStructuralEquatable,
    IComparable<RuntimeGuidStatus>,
    IComparable,
    IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Id { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string StatusName { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int StatusValue { get; set; }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeGuidStatus))]
    public RuntimeGuidStatus(
        string id,
        string statusName,
        int statusValue)
    {
        Id = id;
        StatusName = statusName;
        StatusValue = statusValue;
    }

    /// <summary>
    /// Leaves Id and StatusName null and StatusValue at 0.
    /// </summary>
    public RuntimeGuidStatus() { }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeGuidStatus, string>>(
            new PrintfFormat<FSharpFunc<RuntimeGuidStatus, string>, Unit, string, string, RuntimeGuidStatus>("%+A"))
            .Invoke(this);

    public int CompareTo(RuntimeGuidStatus obj)
    {
        if (obj == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(Id, obj.Id);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(StatusName, obj.StatusName);
        if (result != 0)
        {
            return result;
        }

        // Uses the same overflow-free sign computation as Generation, so int.MinValue and
        // int.MaxValue still order correctly.
        return (StatusValue > obj.StatusValue ? 1 : 0) - (StatusValue < obj.StatusValue ? 1 : 0);
    }

    public int CompareTo(object obj) => CompareTo((RuntimeGuidStatus)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((RuntimeGuidStatus)obj);

    /// <summary>
    /// Hashes StatusValue, then StatusName, then Id. The running hash is shifted before each value
    /// is added, so the position of a value changes its effect on the result.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Mix(hash, StatusValue);
        hash = Mix(hash, StatusName == null ? 0 : StatusName.GetHashCode());
        hash = Mix(hash, Id == null ? 0 : Id.GetHashCode());
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The comparer is ignored, so this is plain field equality.
    /// </summary>
    public bool Equals(RuntimeGuidStatus obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is RuntimeGuidStatus other && Equals(other, comp);

    public bool Equals(RuntimeGuidStatus obj) =>
        obj != null
        && string.Equals(Id, obj.Id)
        && string.Equals(StatusName, obj.StatusName)
        && StatusValue == obj.StatusValue;

    public override bool Equals(object obj) =>
        obj is RuntimeGuidStatus other && Equals(other);

    /// <summary>
    /// Same formula as the payload's Mix; each record keeps its own private copy.
    /// </summary>
    private static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}

/// <summary>
/// Same shape as RuntimeGuidStatus but with flow-tag fields. Each Equals checks its own type, so a
/// flow tag and a status holding identical values are never equal.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeGuidFlowTag :
    IEquatable<RuntimeGuidFlowTag>,
    IStructuralEquatable,
    IComparable<RuntimeGuidFlowTag>,
    IComparable,
    IStructuralComparable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Id { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string FlowTagName { get; set; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int FlowTagValue { get; set; }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(RuntimeGuidFlowTag))]
    public RuntimeGuidFlowTag(
        string id,
        string flowTagName,
        int flowTagValue)
    {
        Id = id;
        FlowTagName = flowTagName;
        FlowTagValue = flowTagValue;
    }

    public RuntimeGuidFlowTag() { }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeGuidFlowTag, string>>(
            new PrintfFormat<FSharpFunc<RuntimeGuidFlowTag, string>, Unit, string, string, RuntimeGuidFlowTag>("%+A"))
            .Invoke(this);

    public int CompareTo(RuntimeGuidFlowTag obj)
    {
        if (obj == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(Id, obj.Id);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(FlowTagName, obj.FlowTagName);
        if (result != 0)
        {
            return result;
        }

        // Ties on Id and FlowTagName are settled by FlowTagValue through the overflow-free sign
        // computation.
        return (FlowTagValue > obj.FlowTagValue ? 1 : 0) - (FlowTagValue < obj.FlowTagValue ? 1 : 0);
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException; null compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((RuntimeGuidFlowTag)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((RuntimeGuidFlowTag)obj);

    /// <summary>
    /// FlowTagValue is mixed in as-is, while each string contributes its GetHashCode, or 0 when
    /// null.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Mix(hash, FlowTagValue);
        hash = Mix(hash, FlowTagName == null ? 0 : FlowTagName.GetHashCode());
        hash = Mix(hash, Id == null ? 0 : Id.GetHashCode());
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(RuntimeGuidFlowTag obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is RuntimeGuidFlowTag other && Equals(other, comp);

    /// <summary>
    /// Compares field by field with ordinal string equality; a null argument returns false instead
    /// of throwing.
    /// </summary>
    public bool Equals(RuntimeGuidFlowTag obj) =>
        obj != null
        && string.Equals(Id, obj.Id)
        && string.Equals(FlowTagName, obj.FlowTagName)
        && FlowTagValue == obj.FlowTagValue;

    public override bool Equals(object obj) =>
        obj is RuntimeGuidFlowTag other && Equals(other);

    private static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));
}
