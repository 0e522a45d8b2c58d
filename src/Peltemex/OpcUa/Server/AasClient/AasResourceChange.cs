/*
 * Represents a change to an AAS resource as one of three cases, Added, Modified or Removed, each
 * holding a resource kind and an id string. The New* factories build the cases, and Tag numbers
 * them 0, 1 and 2. Tag drives ToString, ordering, equality and hashing. Ordering goes by Tag, then
 * kind, then ordinal id; equality needs all three to match.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.OpcUa.Server.AasClient;

[Serializable]
public abstract class AasResourceChange : IEquatable<AasResourceChange>, IStructuralEquatable, IComparable<AasResourceChange>, IComparable, IStructuralComparable
{
    private protected readonly AasResourceKind item1;
    private protected readonly string _idBase64;

    /// <summary>
    /// The internal constructor keeps derivation to this assembly, so the three nested cases stand
    /// in for the whole set.
    /// </summary>
    internal AasResourceChange(AasResourceKind item1, string _idBase64)
    {
        this.item1 = item1;
        this._idBase64 = _idBase64;
    }

    public static AasResourceChange NewAdded(AasResourceKind item1, string _idBase64) => new Added(item1, _idBase64);

    public bool IsAdded => this is Added;

    public static AasResourceChange NewModified(AasResourceKind item1, string _idBase64) => new Modified(item1, _idBase64);

    public bool IsModified => this is Modified;

    public static AasResourceChange NewRemoved(AasResourceKind item1, string _idBase64) => new Removed(item1, _idBase64);

    public bool IsRemoved => this is Removed;

    /// <summary>
    /// Removed is 2 and Modified is 1; any other instance, including Added, reads as 0.
    /// </summary>
    public int Tag => this is Removed ? 2 : this is Modified ? 1 : 0;

    public override string ToString()
    {
        string caseName = Tag switch
        {
            2 => "Removed",
            1 => "Modified",
            _ => "Added",
        };
        // A null id prints as bare null, otherwise quoted, giving for example Added (kind, "abc").
        string id = _idBase64 == null ? "null" : $"\"{_idBase64}\"";
        return $"{caseName} ({item1}, {id})";
    }

    private int CompareCore(AasResourceChange other, IComparer comp)
    {
        // A null argument sorts below every instance.
        if (other == null)
            return 1;

        int tag = Tag;
        int otherTag = other.Tag;
        // The tag difference orders the cases Added, Modified, Removed; Added against Removed
        // returns 0 - 2 = -2.
        if (tag != otherTag)
            return tag - otherTag;

        int result = item1.CompareTo((object)other.item1, comp);
        if (result != 0)
            return result;

        // This ordinal comparison ranks a null id below any non-null id.
        return string.CompareOrdinal(_idBase64, other._idBase64);
    }

    public int CompareTo(AasResourceChange obj) => CompareCore(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Any object that is not an AasResourceChange throws InvalidCastException here, while null
    /// passes through and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AasResourceChange)obj);

    public int CompareTo(object obj, IComparer comp) => CompareCore((AasResourceChange)obj, comp);

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = Tag;
        // The id hash uses the string's own hashing and ignores comp, while the kind below is
        // hashed with comp.
        int idHash = _idBase64 == null ? 0 : _idBase64.GetHashCode();
        hash = -1640531527 + (idHash + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Sealed so that no case can make hashing disagree with the sealed Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(AasResourceChange obj, IEqualityComparer comp)
    {
        if (obj == null || Tag != obj.Tag)
            return false;
        // string.Equals compares ids ordinally, and two null ids count as equal.
        return item1.Equals(obj.item1, comp) && string.Equals(_idBase64, obj._idBase64);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is AasResourceChange other && Equals(other, comp);
    }

    public bool Equals(AasResourceChange obj)
    {
        if (obj == null || Tag != obj.Tag)
            return false;
        return item1.Equals(obj.item1) && string.Equals(_idBase64, obj._idBase64);
    }

    public sealed override bool Equals(object obj)
    {
        return obj is AasResourceChange other && Equals(other);
    }

    [Serializable]
    public class Added : AasResourceChange
    {
        internal Added(AasResourceKind item1, string _idBase64) : base(item1, _idBase64)
        {
        }

        /// <summary>
        /// Each case exposes the shared base fields read-only under the same names.
        /// </summary>
        public AasResourceKind Item1 => item1;

        public string idBase64 => _idBase64;
    }

    [Serializable]
    public class Modified : AasResourceChange
    {
        internal Modified(AasResourceKind item1, string _idBase64) : base(item1, _idBase64)
        {
        }

        public AasResourceKind Item1 => item1;

        public string idBase64 => _idBase64;
    }

    [Serializable]
    public class Removed : AasResourceChange
    {
        internal Removed(AasResourceKind item1, string _idBase64) : base(item1, _idBase64)
        {
        }

        public AasResourceKind Item1 => item1;

        public string idBase64 => _idBase64;
    }
}
