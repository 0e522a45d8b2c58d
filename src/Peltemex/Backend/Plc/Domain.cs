/*
 * Defines immutable value types that describe tag addresses and the duplicates found among them. A
 * TagKey identifies a tag by an optional system id and an address, and a TagAddressOwner pairs a
 * connection name with an optional system id. A TagAddressDuplicate ties one address to the list
 * of owners that share it, plus a TagAddressConflict case saying whether the clash crosses systems
 * or stays within one. Every type supplies field-by-field equality, ordering and hashing, so
 * values can serve as keys in sets, maps and dictionaries and sort in a stable way. They use F#
 * core types: FSharpOption for the optional id, FSharpList for owners, and printf "%+A" formatting
 * for ToString.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Plc;

/// <summary>
/// Immutable key made of an optional system id and an address. Two keys are equal only when both
/// fields match, and the address match is ordinal and case-sensitive. Keys sort by system id first,
/// then by address.
/// </summary>
[Serializable]
[StructuralEquality]
[StructuralComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TagKey : IEquatable<TagKey>, IStructuralEquatable, IComparable<TagKey>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<global::System.Guid> _systemId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _address;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<global::System.Guid> SystemId
    {
        [DebuggerNonUserCode]
        get
        {
            return _systemId;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Address
    {
        [DebuggerNonUserCode]
        get
        {
            return _address;
        }
    }

    /// <summary>
    /// Stores both values unchecked, so a null address or a None system id is accepted.
    /// DynamicDependency keeps the type's fields and properties from being trimmed away whenever
    /// this constructor is kept.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TagKey))]
    public TagKey(FSharpOption<global::System.Guid> systemId, string address)
    {
        _systemId = systemId;
        _address = address;
    }

    public override String ToString()
    {
        // Uses F# "%+A" structured formatting, which prints the record with its field names and
        // values. Use it for display only, not as a parse format.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagKey, string>>(new PrintfFormat<FSharpFunc<TagKey, string>, Unit, string, string, TagKey>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders keys by system id, then by address. A null argument sorts before any key, and two
    /// nulls compare equal.
    /// </summary>
    public int CompareTo(TagKey obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // F# generic comparison of options puts None before any Some, and two Some values
                // are ordered by their Guids. A key with no system id therefore sorts ahead of
                // every key that has one.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::System.Guid>>(LanguagePrimitives.GenericComparer, _systemId, obj._systemId);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    // Ordinal comparison goes by UTF-16 code units. "B" (66) sorts before "a"
                    // (97), and "PLC1" sorts before "plc1", so case changes the order.
                    return string.CompareOrdinal(_address, obj._address);
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// A non-TagKey argument makes the cast throw InvalidCastException. A null argument casts to
    /// null and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((TagKey)obj);
    }

    /// <summary>
    /// The supplied comparer only affects the system-id comparison; addresses are always compared
    /// ordinally.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast runs before the null test, so a wrong type throws here, while null passes
        // through to the branch that returns 1.
        TagKey other = (TagKey)obj;

        if (this != null)
        {
            if (obj != null)
            {
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId, other._systemId);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    return string.CompareOrdinal(_address, other._address);
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Folds the address hash and then the system-id hash into one value, with the same
    /// add-and-shift step at each stage. Equal keys give equal hashes because both fields are
    /// hashed by value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;

            int addressHash;
            string address = _address;
            if (address == null)
            {
                // A null address contributes 0 instead of throwing.
                addressHash = 0;
            }
            else
            {
                // The address is hashed with string.GetHashCode, not with comp. On .NET this value
                // is randomized per process, so hashes must not be stored or compared across runs.
                addressHash = address.GetHashCode();
            }

            // Since hash starts at 0, both shift terms are 0 and this step reduces to the constant
            // plus addressHash.
            hash = -1640531527 + (addressHash + ((hash << 6) + (hash >> 2)));

            // Mixes the previous value by adding its left shift by 6 and its right shift by 2. If
            // the previous hash were 4, that adds 256 + 1 = 257 before the system-id hash and the
            // constant are added.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId) + ((hash << 6) + (hash >> 2)));

            return hash;
        }
        else
        {
            return 0;
        }
    }

    public override int GetHashCode()
    {
        // Uses the F# generic equality comparer, which keeps this hash consistent with
        // Equals(TagKey).
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares system ids through comp, then addresses with string.Equals, which is ordinal
    /// whatever comp is.
    /// </summary>
    public bool Equals(TagKey obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId, obj._systemId))
                {
                    return string.Equals(_address, obj._address);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any object that is not a TagKey.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        TagKey self = this;

        TagKey other = obj as TagKey;

        if (other != null)
        {
            return self.Equals(other, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Matches system ids first, using F# equality where None equals only None, and then compares
    /// addresses ordinally. Keys whose addresses differ only in case are not equal.
    /// </summary>
    public bool Equals(TagKey obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::System.Guid>>(_systemId, obj._systemId))
                {
                    return string.Equals(_address, obj._address);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any non-TagKey; otherwise it defers to the typed overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        TagKey other = obj as TagKey;

        if (other != null)
        {
            return Equals(other);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Immutable pair of a connection name and an optional system id. It names one holder of an address
/// inside a TagAddressDuplicate. Values sort by connection name first, then by system id.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TagAddressOwner : IEquatable<TagAddressOwner>, IStructuralEquatable, IComparable<TagAddressOwner>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _connectionName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpOption<global::System.Guid> _systemId;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string ConnectionName
    {
        [DebuggerNonUserCode]
        get
        {
            return _connectionName;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpOption<global::System.Guid> SystemId
    {
        [DebuggerNonUserCode]
        get
        {
            return _systemId;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TagAddressOwner))]
    public TagAddressOwner(string connectionName, FSharpOption<global::System.Guid> systemId)
    {
        _connectionName = connectionName;
        _systemId = systemId;
    }

    public override String ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagAddressOwner, string>>(new PrintfFormat<FSharpFunc<TagAddressOwner, string>, Unit, string, string, TagAddressOwner>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by connection name, then by system id. For example, ("A", Some g) sorts before ("B",
    /// None) because the name decides first, while ("A", None) sorts before ("A", Some g). A null
    /// argument sorts first.
    /// </summary>
    public int CompareTo(TagAddressOwner obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int result;

                result = string.CompareOrdinal(_connectionName, obj._connectionName);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    // Names tie, so the system ids decide, with None before Some.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::System.Guid>>(LanguagePrimitives.GenericComparer, _systemId, obj._systemId);
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Throws InvalidCastException for a non-TagAddressOwner argument; null casts through and
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((TagAddressOwner)obj);
    }

    /// <summary>
    /// Passes comp only to the system-id comparison; names are always compared ordinally. The cast
    /// happens before the null check.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        TagAddressOwner other = (TagAddressOwner)obj;

        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(_connectionName, other._connectionName);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId, other._systemId);
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Hashes the system id first and the connection name second, which is the reverse of the field
    /// order. That is harmless because only equal values must share a hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;

            // hash is still 0, so this step gives the constant plus the system-id hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId) + ((hash << 6) + (hash >> 2)));

            int connectionNameHash;
            string connectionName = _connectionName;
            if (connectionName == null)
            {
                connectionNameHash = 0;
            }
            else
            {
                // Uses string.GetHashCode rather than comp. The value is randomized per process on
                // .NET.
                connectionNameHash = connectionName.GetHashCode();
            }

            hash = -1640531527 + (connectionNameHash + ((hash << 6) + (hash >> 2)));

            return hash;
        }
        else
        {
            return 0;
        }
    }

    public override int GetHashCode()
    {
        // Pairs with Equals(TagAddressOwner) through the F# generic equality comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks names ordinally first and compares system ids through comp only when the names match.
    /// </summary>
    public bool Equals(TagAddressOwner obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(_connectionName, obj._connectionName))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::System.Guid>>(comp, _systemId, obj._systemId);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any non-TagAddressOwner.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        TagAddressOwner other = obj as TagAddressOwner;

        if (other != null)
        {
            return Equals(other, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Two owners are equal when the names match ordinally and the system ids are both None or hold
    /// the same Guid.
    /// </summary>
    public bool Equals(TagAddressOwner obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(_connectionName, obj._connectionName))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::System.Guid>>(_systemId, obj._systemId);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    public override bool Equals(object obj)
    {
        TagAddressOwner other = obj as TagAddressOwner;

        if (other != null)
        {
            return Equals(other);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Two-case value with no data that labels a duplicate address as spanning systems (tag 0) or as
/// repeated inside one system (tag 1). Each case uses a single shared instance, and equality,
/// ordering and hashing all work from the tag alone.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
public sealed class TagAddressConflict : IEquatable<TagAddressConflict>, IStructuralEquatable, IComparable<TagAddressConflict>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagAddressConflict _unique_AcrossSystems = new TagAddressConflict(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagAddressConflict _unique_WithinSameSystem = new TagAddressConflict(1);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TagAddressConflict))]
    [DebuggerNonUserCode]
    internal TagAddressConflict(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TagAddressConflict AcrossSystems
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get
        {
            return _unique_AcrossSystems;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAcrossSystems
    {
        [DebuggerNonUserCode]
        get
        {
            // Checks the tag rather than the reference, so any instance with tag 0 counts as
            // AcrossSystems.
            return Tag == 0;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static TagAddressConflict WithinSameSystem
    {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        get
        {
            return _unique_WithinSameSystem;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWithinSameSystem
    {
        [DebuggerNonUserCode]
        get
        {
            // True for tag 1.
            return Tag == 1;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return _tag;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // Feeds the DebuggerDisplay attribute, showing the case through F# "%A" formatting.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagAddressConflict, string>>(new PrintfFormat<FSharpFunc<TagAddressConflict, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override String ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagAddressConflict, string>>(new PrintfFormat<FSharpFunc<TagAddressConflict, string>, Unit, string, string, TagAddressConflict>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag, so AcrossSystems sorts before WithinSameSystem, and a null argument sorts
    /// before either case.
    /// </summary>
    public int CompareTo(TagAddressConflict obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;

                int otherTag = obj._tag;

                if (tag == otherTag)
                {
                    return 0;
                }
                else
                {
                    // Tags are only 0 or 1 here, so the difference is -1 or 1. For example,
                    // AcrossSystems compared with WithinSameSystem gives 0 - 1 = -1.
                    return tag - otherTag;
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    public int CompareTo(object obj)
    {
        return CompareTo((TagAddressConflict)obj);
    }

    /// <summary>
    /// The comparer is ignored because the tag alone decides. A non-TagAddressConflict argument
    /// throws InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        TagAddressConflict other = (TagAddressConflict)obj;

        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;

                int otherTag = other._tag;

                if (tag == otherTag)
                {
                    return 0;
                }
                else
                {
                    return tag - otherTag;
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The hash is the tag itself, 0 or 1, and comp is not used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int tag = _tag;

            return tag;
        }
        else
        {
            return 0;
        }
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when the tags match; comp plays no part.
    /// </summary>
    public bool Equals(TagAddressConflict obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;

                int otherTag = obj._tag;

                return tag == otherTag;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any object that is not a TagAddressConflict.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        TagAddressConflict self = this;

        TagAddressConflict other = obj as TagAddressConflict;

        if (other != null)
        {
            return self.Equals(other, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Compares tags only, matching the hash above.
    /// </summary>
    public bool Equals(TagAddressConflict obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int tag = _tag;

                int otherTag = obj._tag;

                return tag == otherTag;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any non-TagAddressConflict.
    /// </summary>
    public override bool Equals(object obj)
    {
        TagAddressConflict other = obj as TagAddressConflict;

        if (other != null)
        {
            return Equals(other);
        }
        else
        {
            return false;
        }
    }
}

/// <summary>
/// Immutable report of one address held by several owners, together with the kind of conflict.
/// Values sort by address, then by the owner list, then by conflict.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TagAddressDuplicate : IEquatable<TagAddressDuplicate>, IStructuralEquatable, IComparable<TagAddressDuplicate>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string _address;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<TagAddressOwner> _owners;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TagAddressConflict _conflict;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Address
    {
        [DebuggerNonUserCode]
        get
        {
            return _address;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<TagAddressOwner> Owners
    {
        [DebuggerNonUserCode]
        get
        {
            return _owners;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public TagAddressConflict Conflict
    {
        [DebuggerNonUserCode]
        get
        {
            return _conflict;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TagAddressDuplicate))]
    public TagAddressDuplicate(string address, FSharpList<TagAddressOwner> owners, TagAddressConflict conflict)
    {
        _address = address;
        _owners = owners;
        _conflict = conflict;
    }

    public override String ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagAddressDuplicate, string>>(new PrintfFormat<FSharpFunc<TagAddressDuplicate, string>, Unit, string, string, TagAddressDuplicate>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares addresses ordinally, then owner lists, then conflict tags. It stops at the first
    /// field that differs.
    /// </summary>
    public int CompareTo(TagAddressDuplicate obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int result;
                IComparer comparer = LanguagePrimitives.GenericComparer;

                result = string.CompareOrdinal(_address, obj._address);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    int ownersResult;

                    FSharpList<TagAddressOwner> owners = _owners;

                    FSharpList<TagAddressOwner> otherOwners = obj._owners;

                    // F# lists compare element by element using TagAddressOwner ordering, and a
                    // list that is a prefix of another sorts first. For example, [A] sorts before
                    // [A; B], and [A; C] sorts before [B].
                    ownersResult = owners.CompareTo(otherOwners, comparer);

                    if (ownersResult < 0)
                    {
                        return ownersResult;
                    }
                    else if (ownersResult > 0)
                    {
                        return ownersResult;
                    }
                    else
                    {
                        TagAddressConflict conflict = _conflict;

                        TagAddressConflict otherConflict = obj._conflict;

                        // Only reached when address and owners tie, so AcrossSystems sorts before
                        // WithinSameSystem for the same address and owners.
                        return conflict.CompareTo(otherConflict, comparer);
                    }
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    public int CompareTo(object obj)
    {
        return CompareTo((TagAddressDuplicate)obj);
    }

    /// <summary>
    /// Same field order as the typed overload, but comp is used for the owner lists and the
    /// conflict. The address is still compared ordinally.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        TagAddressDuplicate other = (TagAddressDuplicate)obj;

        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(_address, other._address);

                if (result < 0)
                {
                    return result;
                }
                else if (result > 0)
                {
                    return result;
                }
                else
                {
                    int ownersResult;

                    FSharpList<TagAddressOwner> owners = _owners;

                    FSharpList<TagAddressOwner> otherOwners = other._owners;

                    // Compares the owner lists element by element through comp.
                    ownersResult = owners.CompareTo(otherOwners, comp);

                    if (ownersResult < 0)
                    {
                        return ownersResult;
                    }
                    else if (ownersResult > 0)
                    {
                        return ownersResult;
                    }
                    else
                    {
                        TagAddressConflict conflict = _conflict;

                        TagAddressConflict otherConflict = other._conflict;

                        return conflict.CompareTo(otherConflict, comp);
                    }
                }
            }
            else
            {
                return 1;
            }
        }
        else if (obj != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Hashes the conflict, then the owners, then the address. A null address contributes 0, while
    /// a null owner list or a null conflict throws NullReferenceException.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;

            // hash is still 0, so this step is the constant plus the conflict's hash, which is 0
            // or 1.
            hash = -1640531527 + (_conflict.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));

            // The list hash combines the hash of each TagAddressOwner, so reordering owners
            // usually changes the result.
            hash = -1640531527 + (_owners.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));

            int addressHash;
            string address = _address;
            if (address == null)
            {
                addressHash = 0;
            }
            else
            {
                // Uses string.GetHashCode, which is randomized per process on .NET.
                addressHash = address.GetHashCode();
            }

            hash = -1640531527 + (addressHash + ((hash << 6) + (hash >> 2)));

            return hash;
        }
        else
        {
            return 0;
        }
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the address ordinally, then the owner lists element by element through comp, then the
    /// conflict tags.
    /// </summary>
    public bool Equals(TagAddressDuplicate obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(_address, obj._address))
                {
                    FSharpList<TagAddressOwner> owners = _owners;

                    FSharpList<TagAddressOwner> otherOwners = obj._owners;

                    if (owners.Equals(otherOwners, comp))
                    {
                        TagAddressConflict conflict = _conflict;

                        TagAddressConflict otherConflict = obj._conflict;

                        return conflict.Equals(otherConflict, comp);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any object that is not a TagAddressDuplicate.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        TagAddressDuplicate self = this;

        TagAddressDuplicate other = obj as TagAddressDuplicate;

        if (other != null)
        {
            return self.Equals(other, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Two duplicates are equal only when the addresses match ordinally, the owner lists have the
    /// same owners in the same order, and the conflict cases match.
    /// </summary>
    public bool Equals(TagAddressDuplicate obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(_address, obj._address))
                {
                    // F# list equality compares lengths and each pair of owners in turn, so [A; B]
                    // and [B; A] are not equal.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TagAddressOwner>>(_owners, obj._owners))
                    {
                        return _conflict.Equals(obj._conflict);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    /// <summary>
    /// Returns false for null or for any non-TagAddressDuplicate; otherwise it defers to the typed
    /// overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        TagAddressDuplicate other = obj as TagAddressDuplicate;

        if (other != null)
        {
            return Equals(other);
        }
        else
        {
            return false;
        }
    }
}
