/*
 * Models a closed set of four AAS resource kinds as shared instances told apart by an integer tag
 * from 0 to 3. Ordering, equality, hashing and text all derive from that tag.
 */
using System;
using System.Collections;

namespace Peltemex.OpcUa.Server.AasClient;

/// <summary>
/// Kind of AAS resource: Shells, Submodels, Concept Descriptions, or Packages.
/// </summary>
public sealed record AasResourceKind : IComparable<AasResourceKind>, IComparable, IStructuralEquatable, IStructuralComparable
{
    /// <summary>
    /// Each kind is created once, and the static properties hand out these same instances.
    /// </summary>
    private static readonly AasResourceKind UniqueShell = new AasResourceKind(0);
    private static readonly AasResourceKind UniqueSubmodel = new AasResourceKind(1);
    private static readonly AasResourceKind UniqueConceptDescription = new AasResourceKind(2);
    private static readonly AasResourceKind UniquePackage = new AasResourceKind(3);

    internal AasResourceKind(int tag)
    {
        Tag = tag;
    }

    public static AasResourceKind Shell => UniqueShell;

    public bool IsShell => Tag == 0;

    public static AasResourceKind Submodel => UniqueSubmodel;

    public bool IsSubmodel => Tag == 1;

    public static AasResourceKind ConceptDescription => UniqueConceptDescription;

    public bool IsConceptDescription => Tag == 2;

    public static AasResourceKind Package => UniquePackage;

    public bool IsPackage => Tag == 3;

    public int Tag { get; }

    /// <summary>
    /// A null argument sorts before every kind. Otherwise the tag difference is the result, e.g.
    /// Submodel against Package gives 1 - 3 = -2.
    /// </summary>
    public int CompareTo(AasResourceKind other)
    {
        if (other is null)
        {
            return 1;
        }

        return Tag - other.Tag;
    }

    /// <summary>
    /// A non-kind argument makes the cast throw, while null casts cleanly and returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AasResourceKind)obj);

    /// <summary>
    /// The structural overloads AasResourceChange calls; the comparer is not needed for a tag.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((AasResourceKind)obj);

    /// <summary>
    /// Uses `as`, so a non-kind argument is simply unequal rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as AasResourceKind);

    public int GetHashCode(IEqualityComparer comp) => GetHashCode();

    /// <summary>
    /// Any tag outside 0 to 2 prints as Package.
    /// </summary>
    public override string ToString() => Tag switch
    {
        0 => "Shell",
        1 => "Submodel",
        2 => "ConceptDescription",
        _ => "Package"
    };
}
