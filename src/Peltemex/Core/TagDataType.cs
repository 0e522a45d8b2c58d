/*
 * Represents a closed set of five tag data kinds (Bool, Int16, Int32, Real, String) as a single
 * integer tag, with one shared instance per kind exposed through static properties. Every
 * equality, hashing and ordering member compares only that tag, so two instances of the same kind
 * behave as equal even if they are different objects. The type is marked as an F# sum type, so
 * FSharp.Core's printf formatting, used by ToString and the debugger display, renders it as a
 * union case.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class TagDataType : IEquatable<TagDataType>, IStructuralEquatable, IComparable<TagDataType>, IComparable, IStructuralComparable
{
    // Internal tag value representing the union case
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// These constants must match the numbers passed to the shared instances below and the numbers
    /// tested by the IsX properties, because callers can switch on Tag using them.
    /// </summary>
    public static class Tags
    {
        public const int Bool = 0;
        public const int Int16 = 1;
        public const int Int32 = 2;
        public const int Real = 3;
        public const int String = 4;
    }

    // Unique instance for singleton union cases
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagDataType _unique_Bool = new TagDataType(0);
    /// <summary>
    /// Each kind is created once during static initialization, and the public static properties
    /// return these same objects rather than allocating new ones.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagDataType _unique_Int16 = new TagDataType(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagDataType _unique_Int32 = new TagDataType(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagDataType _unique_Real = new TagDataType(3);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly TagDataType _unique_String = new TagDataType(4);

    // Marked with DynamicDependency to preserve members during trimming
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes |
        DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(TagDataType))]
    [DebuggerNonUserCode]
    internal TagDataType(int _tag) =>
        this._tag = _tag;

    // Property for Bool case
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TagDataType Bool => _unique_Bool;

    // Property to check if the current instance is Bool
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsBool
    {
        // All five IsX checks read Tag, so exactly one of them is true for any instance.
        [DebuggerNonUserCode]
        get => Tag == 0;
    }

    // Property for Int16 case
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TagDataType Int16 => _unique_Int16;

    // Property to check if the current instance is Int16
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInt16
    {
        [DebuggerNonUserCode]
        get => Tag == 1;
    }

    // Property for Int32 case
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static TagDataType Int32 => _unique_Int32;

    // Property to check if the current instance is Int32
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInt32
    {
        [DebuggerNonUserCode]
        get => Tag == 2;
    }

    // Property for Real case
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static TagDataType Real => _unique_Real;

    // Property to check if the current instance is Real
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsReal
    {
        [DebuggerNonUserCode]
        get => Tag == 3;
    }

    // Property for String case
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static TagDataType String => _unique_String;

    // Property to check if the current instance is String
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsString
    {
        [DebuggerNonUserCode]
        get => Tag == 4;
    }

    // Property to get the tag of the current instance
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
        // This is the only state an instance carries; Equals, GetHashCode and CompareTo all derive
        // their result from it.
        [DebuggerNonUserCode]
        get => _tag;
    }

    // Internal method for debugging display
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // Uses F# structured formatting with the "%+0.8A" format to build the text that the
        // DebuggerDisplay attribute shows for an instance.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagDataType, string>>(
            new PrintfFormat<FSharpFunc<TagDataType, string>, Unit, string, string, string>("%+0.8A")
        ).Invoke(this);
    }

    // Overridden ToString method
    public override string ToString()
    {
        // Formats the instance with F# "%+A", which prints the union case name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TagDataType, string>>(
            new PrintfFormat<FSharpFunc<TagDataType, string>, Unit, string, string, TagDataType>("%+A")
        ).Invoke(this);
    }

    // CompareTo method for IComparable<TagDataType>
    public int CompareTo(TagDataType obj)
    {
        // A null argument sorts before any instance (the method returns 1), and equal tags give 0.
        // Otherwise the tag difference is returned, so the order follows the case numbers: Int16
        // (1) compared with Real (3) gives 1 - 3 = -2. Tags range from 0 to 4, so the subtraction
        // cannot overflow.
        if (this != null)
        {
            if (obj != null)
            {
                int t1 = _tag;
                int t2 = obj._tag;
                return t1 == t2 ? 0 : t1 - t2;
            }
            return 1;
        }
        return obj == null ? 0 : -1;
    }

    // CompareTo method for IComparable
    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException when obj is some other type; a null obj passes
        // through and yields 1.
        return CompareTo((TagDataType)obj);
    }

    // CompareTo method for IStructuralComparable
    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer argument is not consulted, so this overload orders instances exactly as
        // CompareTo(TagDataType) does.
        TagDataType tagDataType = (TagDataType)obj;
        if (this != null)
        {
            if ((TagDataType)obj != null)
            {
                int t1 = _tag;
                int t2 = tagDataType._tag;
                return t1 == t2 ? 0 : t1 - t2;
            }
            return 1;
        }
        return (TagDataType)obj == null ? 0 : -1;
    }

    // GetHashCode method for IStructuralEquatable
    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash is the tag itself (Real hashes to 3), which keeps it consistent with equality,
        // since equal instances always share a tag. The comparer is ignored.
        return this != null ? _tag : 0;
    }

    // GetHashCode method for object
    public sealed override int GetHashCode()
    {
        // Routes through the structural overload so both GetHashCode methods give the same value.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    // Equals method with a comparer for TagDataType
    public bool Equals(TagDataType obj, IEqualityComparer comp)
    {
        // Equality is a tag comparison, so a null argument is never equal to an instance.
        if (this != null)
        {
            if (obj != null)
            {
                int _tag = this._tag;
                int _tag2 = obj._tag;
                return _tag == _tag2;
            }
            return false;
        }
        return obj == null;
    }

    // Equals method for IStructuralEquatable
    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Unlike CompareTo(object), an argument of another type or null returns false instead of
        // throwing.
        TagDataType tagDataType = this;
        TagDataType tagDataType2 = obj as TagDataType;
        if (tagDataType2 != null)
        {
            TagDataType obj2 = tagDataType2;
            return tagDataType.Equals(obj2, comp);
        }
        return false;
    }

    // Equals method for IEquatable<TagDataType>
    public bool Equals(TagDataType obj)
    {
        // Same tag test as the comparer overload, kept separate so that IEquatable callers do not
        // need to pass a comparer.
        if (this != null)
        {
            if (obj != null)
            {
                int _tag = this._tag;
                int _tag2 = obj._tag;
                return _tag == _tag2;
            }
            return false;
        }
        return obj == null;
    }

    // Equals method for object
    public sealed override bool Equals(object obj)
    {
        // Objects that are not TagDataType, and null, are unequal. Any other argument falls
        // through to the tag comparison in Equals(TagDataType).
        TagDataType tagDataType = obj as TagDataType;
        if (tagDataType != null)
        {
            return Equals(tagDataType);
        }
        return false;
    }
}
