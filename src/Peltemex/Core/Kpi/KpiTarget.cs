/*
 * An immutable five-field record, marked for F# through CompilationMapping, that identifies a KPI
 * target by entity kind, entity name, metric, signal and a short id. It supplies structural
 * equality, hashing and ordering over all five fields. Strings are handled ordinally throughout.
 * The other fields defer to their own F# structural comparison and equality, through the comparer
 * passed in where an overload takes one.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Kpi;

[Serializable]
[CompilationMapping (SourceConstructFlags.RecordType)]
public sealed class KpiTarget : IEquatable<KpiTarget>, IStructuralEquatable, IComparable<KpiTarget>, IComparable, IStructuralComparable
{
    internal readonly KpiKitTypes.KpiEntityKind kind;
    internal readonly string entityFqdn;
    internal readonly KpiKitTypes.KpiMetric metric;
    internal readonly SignalId signalId;
    internal readonly string idShort;

    [CompilationMapping (SourceConstructFlags.Field, 0)]
    public KpiKitTypes.KpiEntityKind Kind { get { return kind; } }
    [CompilationMapping (SourceConstructFlags.Field, 1)]
    public string EntityFqdn { get { return entityFqdn; } }
    [CompilationMapping (SourceConstructFlags.Field, 2)]
    public KpiKitTypes.KpiMetric Metric { get { return metric; } }
    [CompilationMapping (SourceConstructFlags.Field, 3)]
    public SignalId SignalId { get { return signalId; } }
    [CompilationMapping (SourceConstructFlags.Field, 4)]
    public string IdShort { get { return idShort; } }

    public KpiTarget (KpiKitTypes.KpiEntityKind kind, string entityFqdn, KpiKitTypes.KpiMetric metric, SignalId signalId, string idShort)
    {
        this.kind = kind;
        this.entityFqdn = entityFqdn;
        this.metric = metric;
        this.signalId = signalId;
        this.idShort = idShort;
    }

    public override string ToString ()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KpiTarget, string>> (
            new PrintfFormat<FSharpFunc<KpiTarget, string>, Unit, string, string, KpiTarget> ("%+A")).Invoke (this);
    }

    /// <summary>
    /// Lexicographic over the fields in declaration order. The first non-zero result decides, so
    /// two targets with different kinds never get as far as comparing their names.
    /// </summary>
    private int CompareFields (KpiTarget other, IComparer comp)
    {
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<KpiKitTypes.KpiEntityKind> (comp, kind, other.kind);
        if (result != 0)
            return result;
        // An ordinal comparison that is case-sensitive and ignores culture. A null string sorts
        // before any non-null string.
        result = string.CompareOrdinal (entityFqdn, other.entityFqdn);
        if (result != 0)
            return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<KpiKitTypes.KpiMetric> (comp, metric, other.metric);
        if (result != 0)
            return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SignalId> (comp, signalId, other.signalId);
        if (result != 0)
            return result;
        return string.CompareOrdinal (idShort, other.idShort);
    }

    /// <summary>
    /// The overload without a comparer uses the F# generic comparer. A null argument returns 1.
    /// </summary>
    public int CompareTo (KpiTarget obj)
    {
        if (obj != null)
            return CompareFields (obj, LanguagePrimitives.GenericComparer);
        return 1;
    }

    public int CompareTo (object obj) { return CompareTo ((KpiTarget)obj); }

    /// <summary>
    /// The cast throws InvalidCastException for any non-KpiTarget argument. Null passes the cast
    /// and yields 1.
    /// </summary>
    public int CompareTo (object obj, IComparer comp)
    {
        KpiTarget other = (KpiTarget)obj;
        if (other != null)
            return CompareFields (other, comp);
        return 1;
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, idShort first and kind last. Each step
    /// computes hash = -1640531527 + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), so the
    /// first step from 0 gives -1640531527 plus idShort's hash. A null string contributes 0.
    /// Strings use string.GetHashCode regardless of comp, which matches the ordinal string.Equals
    /// used for equality.
    /// </summary>
    public int GetHashCode (IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + ((idShort == null ? 0 : idShort.GetHashCode ()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SignalId> (comp, signalId) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (metric.GetHashCode (comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((entityFqdn == null ? 0 : entityFqdn.GetHashCode ()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (kind.GetHashCode (comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public sealed override int GetHashCode () { return GetHashCode (LanguagePrimitives.GenericEqualityComparer); }

    public bool Equals (KpiTarget obj, IEqualityComparer comp)
    {
        if (obj == null)
            return false;
        // Every field must match. Strings use ordinal string.Equals, where two nulls are equal.
        // The remaining fields use comp, so a custom comparer changes only their part of the
        // check.
        return kind.Equals (obj.kind, comp) && string.Equals (entityFqdn, obj.entityFqdn)
            && metric.Equals (obj.metric, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SignalId> (comp, signalId, obj.signalId)
            && string.Equals (idShort, obj.idShort);
    }

    public bool Equals (object obj, IEqualityComparer comp)
    {
        KpiTarget other = obj as KpiTarget;
        if (other != null)
            return Equals (other, comp);
        return false;
    }

    public bool Equals (KpiTarget obj)
    {
        if (obj == null)
            return false;
        // Unlike the comparer overload, SignalId goes through F#'s equivalence-relation equality
        // helper here. This is the path taken by Equals(object) and IEquatable consumers.
        return kind.Equals (obj.kind) && string.Equals (entityFqdn, obj.entityFqdn) && metric.Equals (obj.metric)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SignalId> (signalId, obj.signalId) && string.Equals (idShort, obj.idShort);
    }

    public sealed override bool Equals (object obj)
    {
        KpiTarget other = obj as KpiTarget;
        if (other != null)
            return Equals (other);
        return false;
    }
}
