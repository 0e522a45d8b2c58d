/*
 * Holds one project's saved 3D layout as an immutable F#-style record: a project id, block
 * positions keyed by Guid, flow zones keyed by name, and a version number. It gives the record
 * structural equality, hashing and ordering. Comparison and equality walk the fields in
 * declaration order (ProjectId, Positions, FlowZones, Version) and stop at the first difference.
 * Each field except Version goes through the F# generic comparer or equality comparer passed in.
 * The untyped overloads cast or type-test and then forward to the typed ones.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D;

/// <summary>
/// Full persisted 3D layout for one project: per-block positions + flow zone
/// definitions.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record class StoredLayout
    : IComparable<StoredLayout>, IComparable, IStructuralComparable, IStructuralEquatable
{
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid ProjectId { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpMap<Guid, Position> Positions { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpMap<string, FlowZone> FlowZones { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int Version { get; }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
                       | DynamicallyAccessedMemberTypes.NonPublicFields
                       | DynamicallyAccessedMemberTypes.PublicProperties
                       | DynamicallyAccessedMemberTypes.NonPublicProperties,
                       typeof(StoredLayout))]
    public StoredLayout(
        Guid projectId,
        FSharpMap<Guid, Position> positions,
        FSharpMap<string, FlowZone> flowZones,
        int version)
    {
        ProjectId = projectId;
        Positions = positions;
        FlowZones = flowZones;
        Version = version;
    }

    /// <summary>
    /// Uses F# structured "%+A" formatting, so the text shows the record's fields by name, in the
    /// F# record print style.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StoredLayout, string>>(
            new PrintfFormat<FSharpFunc<StoredLayout, string>, Unit, string, string, StoredLayout>("%+A"))
            .Invoke(this);

    public int CompareTo(StoredLayout obj) =>
        CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type; a null argument casts to
    /// null and then compares as 1.
    /// </summary>
    public int CompareTo(object obj) =>
        CompareTo((StoredLayout)obj);

    public int CompareTo(object obj, IComparer comp) =>
        CompareTo((StoredLayout)obj, comp);

    /// <summary>
    /// Every comparison ends here, so a null other sorts before any layout; the overload without a
    /// comparer passes LanguagePrimitives.GenericComparer.
    /// </summary>
    private int CompareTo(StoredLayout other, IComparer comp)
    {
        if (other is null)
        {
            return 1;
        }

        int result = LanguagePrimitives.GenericComparisonWithComparer(comp, ProjectId, other.ProjectId);
        if (result != 0)
        {
            return result;
        }

        // The maps go through the given comparer too, so their Position and FlowZone values are
        // ordered by that same comparer.
        result = LanguagePrimitives.GenericComparisonWithComparer(comp, Positions, other.Positions);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.GenericComparisonWithComparer(comp, FlowZones, other.FlowZones);
        if (result != 0)
        {
            return result;
        }

        // Gives -1, 0 or 1 without subtracting, so extreme versions cannot overflow; Version 3
        // against 5 gives 0 - 1 = -1.
        return (Version > other.Version ? 1 : 0) - (Version < other.Version ? 1 : 0);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step adds the field's hash and the shifted running hash to the constant
        // -1640531527; fields fold from Version up to ProjectId. With Version 1 the first step
        // gives -1640531527 + 1 + 0 = -1640531526.
        hash = -1640531527 + (Version + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, FlowZones) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, Positions) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, ProjectId) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public bool Equals(StoredLayout obj, IEqualityComparer comp)
    {
        if (obj is null)
        {
            return false;
        }

        // Version is compared with == directly, while the other fields use the caller's comparer;
        // the && chain stops at the first unequal field.
        return LanguagePrimitives.GenericEqualityWithComparer(comp, ProjectId, obj.ProjectId)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, Positions, obj.Positions)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, FlowZones, obj.FlowZones)
            && Version == obj.Version;
    }

    /// <summary>
    /// An object of another type, or null, gives false here instead of the exception that
    /// CompareTo(object) throws.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is StoredLayout other && Equals(other, comp);
}
