/*
 * Three immutable record types each hold an optional integer index, strings and, in two of them,
 * plain ints. Each constructor stores its arguments in internal fields, and read-only properties
 * expose those fields. Equality, hashing and ordering are structural. Fields are compared in
 * declaration order and the first difference decides the result. The overloads that take a
 * comparer pass it only to the option field and, for outline nodes, the node type. Ordering of
 * ExtractedChunk is handed to LightHouseComparers after a first check on the outline index.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using App.Comparison;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

/// <summary>
/// Record ordered and compared by parentIndex, then ordinal, then nodeType, then label, then
/// refLocator. Two nodes are equal only when all five fields match.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ExtractedOutlineNode : IEquatable<ExtractedOutlineNode>, IStructuralEquatable, IComparable<ExtractedOutlineNode>, IComparable, IStructuralComparable
{
    /// <summary>
    /// None is null at runtime and sorts before any Some value in CompareTo.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<int> ParentIndex => parentIndex;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Ordinal => ordinal;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public OutlineNodeType NodeType => nodeType;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string Label => label;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string RefLocator => refLocator;

    /// <summary>
    /// The comparison, equality and hash members read this field directly rather than through its
    /// property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> parentIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ordinal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal OutlineNodeType nodeType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string label;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string refLocator;

    /// <summary>
    /// Asks the trimmer to keep every field and property of this type, so reflection-based
    /// formatting such as ToString still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExtractedOutlineNode))]
    public ExtractedOutlineNode(FSharpOption<int> parentIndex, int ordinal, OutlineNodeType nodeType, string label, string refLocator)
    {
        this.parentIndex = parentIndex;
        this.ordinal = ordinal;
        this.nodeType = nodeType;
        this.label = label;
        this.refLocator = refLocator;
    }

    public override string ToString()
    {
        // Uses F# "%+A" structured formatting, which prints each field name with its value. The
        // format is parsed on every call.
        FSharpFunc<ExtractedOutlineNode, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExtractedOutlineNode, string>, Unit, string, string>("%+A"));
        return obj.Invoke(this);
    }

    public int CompareTo(ExtractedOutlineNode obj)
    {
        // A null argument makes this instance sort after it, so the method returns 1.
        if (this != null)
        {
            if (obj != null)
            {
                // F# generic comparison of the options: None sorts before Some, and two Some
                // values compare by their ints. For example, Some 2 against Some 5 gives a
                // negative result and ends the comparison here.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, parentIndex, obj.parentIndex);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // Reached only when both parent indexes are equal, so ordinal orders siblings.
                num = Operators.Compare<int>(ordinal, obj.ordinal);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // Delegates to OutlineNodeType's own structural comparison using the default
                // generic comparer.
                num = nodeType.CompareTo(obj.nodeType, LanguagePrimitives.GenericComparer);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // Ordinal, culture-free comparison by UTF-16 code unit. A null string sorts before
                // any non-null one. The result is the raw difference, for example "a" against "B"
                // gives 97 - 66 = 31, so callers must test only its sign.
                num = string.CompareOrdinal(label, obj.label);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // The final tie-breaker. When it also returns 0, every field matched, which agrees
                // with Equals.
                return string.CompareOrdinal(refLocator, obj.refLocator);
            }

            return 1;
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    public int CompareTo(object obj)
    {
        // The cast throws InvalidCastException when obj is another type. A null obj casts cleanly
        // and yields 1.
        return CompareTo((ExtractedOutlineNode)obj);
    }

    /// <summary>
    /// Same field order as CompareTo(ExtractedOutlineNode). The supplied comparer is used only for
    /// the option and node type; the int and strings still compare with their fixed rules.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        ExtractedOutlineNode other = (ExtractedOutlineNode)obj;
        if (this != null)
        {
            if (other != null)
            {
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, parentIndex, other.parentIndex);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                num = Operators.Compare<int>(ordinal, other.ordinal);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                num = nodeType.CompareTo(other.nodeType, comp);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                num = string.CompareOrdinal(label, other.label);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                return string.CompareOrdinal(refLocator, other.refLocator);
            }

            return 1;
        }

        if (other != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Mixes the fields in reverse declaration order, refLocator first and parentIndex last. Each
    /// step computes num = K + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), where K is the
    /// same constant every time. The first step starts from num = 0, so it yields K +
    /// hash(refLocator), or just K when refLocator is null.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string value = refLocator;
            int num3;
            if (value == null)
            {
                num3 = 0;
            }
            else
            {
                // Strings use string.GetHashCode and ignore comp, which matches the ordinal
                // string.Equals used in Equals. On .NET Core this hash differs between processes,
                // so results are only meaningful within one run.
                num3 = value.GetHashCode();
            }

            num = num2 + (num3 + (num << 6) + (num >> 2));
            int num4 = -1640531527;
            value = label;
            int num5;
            if (value == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = value.GetHashCode();
            }

            num = num4 + (num5 + (num << 6) + (num >> 2));
            // The ordinal is added as its raw int value, not hashed first.
            num = -1640531527 + (nodeType.GetHashCode(comp) + (num << 6) + (num >> 2));
            num = -1640531527 + (ordinal + (num << 6) + (num >> 2));
            // Only the option field is hashed through comp, matching the comparer-based option
            // test in Equals(ExtractedOutlineNode, IEqualityComparer).
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, parentIndex) + (num << 6) + (num >> 2));
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        // Uses the F# generic equality comparer, so nodes that are equal under Equals get equal
        // hashes and work as dictionary keys.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks fields in declaration order and returns false at the first mismatch. Two null labels
    /// or locators count as equal.
    /// </summary>
    public bool Equals(ExtractedOutlineNode obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, parentIndex, obj.parentIndex))
            {
                if (ordinal == obj.ordinal)
                {
                    if (nodeType.Equals(obj.nodeType, comp))
                    {
                        if (string.Equals(label, obj.label))
                        {
                            return string.Equals(refLocator, obj.refLocator);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// A null obj or an object of another type yields false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ExtractedOutlineNode other)
        {
            return Equals(other, comp);
        }

        return false;
    }

    public bool Equals(ExtractedOutlineNode obj)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            // The ER form of generic equality treats NaN as equal to itself. With int payloads it
            // agrees with the comparer overload.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(parentIndex, obj.parentIndex))
            {
                if (ordinal == obj.ordinal)
                {
                    if (nodeType.Equals(obj.nodeType))
                    {
                        if (string.Equals(label, obj.label))
                        {
                            return string.Equals(refLocator, obj.refLocator);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public sealed override bool Equals(object obj)
    {
        if (obj is ExtractedOutlineNode other)
        {
            return Equals(other);
        }

        return false;
    }
}

/// <summary>
/// Record ordered and compared by outlineIndex, then refLocator, then text, with no ordinal field.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ExtractedSegment : IEquatable<ExtractedSegment>, IStructuralEquatable, IComparable<ExtractedSegment>, IComparable, IStructuralComparable
{
    /// <summary>
    /// None, stored as null, sorts before any Some index.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<int> OutlineIndex => outlineIndex;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string RefLocator => refLocator;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Text => text;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> outlineIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string refLocator;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string text;

    /// <summary>
    /// Keeps all fields and properties of this type when trimming, for the reflection-driven
    /// ToString.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExtractedSegment))]
    public ExtractedSegment(FSharpOption<int> outlineIndex, string refLocator, string text)
    {
        this.outlineIndex = outlineIndex;
        this.refLocator = refLocator;
        this.text = text;
    }

    public override string ToString()
    {
        // Formats with F# "%+A", listing each field name and value.
        FSharpFunc<ExtractedSegment, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExtractedSegment, string>, Unit, string, string>("%+A"));
        return obj.Invoke(this);
    }

    public int CompareTo(ExtractedSegment obj)
    {
        if (this != null)
        {
            // A null argument sorts before this instance, giving 1.
            if (obj != null)
            {
                // Segments without an outline index come first; among indexed segments, lower
                // indexes sort earlier.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, outlineIndex, obj.outlineIndex);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // Ordinal comparison. A null locator sorts before any non-null one, and two nulls
                // tie.
                num = string.CompareOrdinal(refLocator, obj.refLocator);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // The text breaks any remaining tie. Only its sign is meaningful, because
                // CompareOrdinal returns the code-unit difference.
                return string.CompareOrdinal(text, obj.text);
            }

            return 1;
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    public int CompareTo(object obj)
    {
        // Throws InvalidCastException for objects that are not ExtractedSegment.
        return CompareTo((ExtractedSegment)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        ExtractedSegment other = (ExtractedSegment)obj;
        if (this != null)
        {
            if (other != null)
            {
                // The caller's comparer applies to the option; both strings still compare
                // ordinally.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, outlineIndex, other.outlineIndex);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                num = string.CompareOrdinal(refLocator, other.refLocator);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                return string.CompareOrdinal(text, other.text);
            }

            return 1;
        }

        if (other != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Hashes in reverse field order, text, then refLocator, then outlineIndex, using the same
    /// shift-and-add step as ExtractedOutlineNode. Null strings contribute 0. For example, with
    /// both strings null the first two steps give num = K and then K + ((K &lt;&lt; 6) + (K
    /// &gt;&gt; 2)).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string value = text;
            int num3;
            if (value == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = value.GetHashCode();
            }

            num = num2 + (num3 + (num << 6) + (num >> 2));
            int num4 = -1640531527;
            value = refLocator;
            int num5;
            if (value == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = value.GetHashCode();
            }

            num = num4 + (num5 + (num << 6) + (num >> 2));
            // Only the option hash goes through comp. The string hashes stay process-specific.
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, outlineIndex) + (num << 6) + (num >> 2));
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        // Default hashing uses the F# generic equality comparer, consistent with
        // Equals(ExtractedSegment).
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares outlineIndex with comp, then both strings ordinally, and stops at the first
    /// difference.
    /// </summary>
    public bool Equals(ExtractedSegment obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, outlineIndex, obj.outlineIndex))
            {
                if (string.Equals(refLocator, obj.refLocator))
                {
                    return string.Equals(text, obj.text);
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Returns false for null or for objects of another type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ExtractedSegment other)
        {
            return Equals(other, comp);
        }

        return false;
    }

    public bool Equals(ExtractedSegment obj)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            // ER equality on the option. For int payloads it gives the same answer as the comparer
            // overload.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(outlineIndex, obj.outlineIndex))
            {
                if (string.Equals(refLocator, obj.refLocator))
                {
                    return string.Equals(text, obj.text);
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    public sealed override bool Equals(object obj)
    {
        if (obj is ExtractedSegment other)
        {
            return Equals(other);
        }

        return false;
    }
}

/// <summary>
/// Record holding an optional outline index, a locator, an ordinal, a token count and text.
/// Equality and hashing cover all five fields, while ordering past the first step is handed to
/// LightHouseComparers.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ExtractedChunk : IEquatable<ExtractedChunk>, IStructuralEquatable, IComparable<ExtractedChunk>, IComparable, IStructuralComparable
{
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<int> OutlineIndex => outlineIndex;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string RefLocator => refLocator;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Ordinal => ordinal;

    /// <summary>
    /// Stored as given. Nothing here checks that it is non-negative or that it matches the text.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int TokenCount => tokenCount;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Text => text;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<int> outlineIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string refLocator;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ordinal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int tokenCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string text;

    /// <summary>
    /// Keeps all fields and properties when trimming, for reflection-based formatting.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ExtractedChunk))]
    public ExtractedChunk(FSharpOption<int> outlineIndex, string refLocator, int ordinal, int tokenCount, string text)
    {
        this.outlineIndex = outlineIndex;
        this.refLocator = refLocator;
        this.ordinal = ordinal;
        this.tokenCount = tokenCount;
        this.text = text;
    }

    public override string ToString()
    {
        // Formats through F# "%+A", showing each field name and value.
        FSharpFunc<ExtractedChunk, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExtractedChunk, string>, Unit, string, string>("%+A"));
        return obj.Invoke(this);
    }

    public int CompareTo(ExtractedChunk obj)
    {
        if (this != null)
        {
            // Here the null argument is handled before any field is read, and the method returns
            // 1.
            if (obj == null)
            {
                return 1;
            }

            // Compares the outline indexes with the generic comparer, where None sorts before
            // Some.
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, outlineIndex, obj.outlineIndex);
            // Only a negative outline-index result ends the comparison here.
            if (num < 0)
            {
                return num;
            }

            // A zero or positive outline-index result is passed on to
            // LightHouseComparers.CompareExtractedChunk together with both records and null, and
            // that call supplies the final answer.
            return LightHouseComparers.CompareExtractedChunk(this, obj, num, null);
        }

        if (obj != null)
        {
            return -1;
        }

        return 0;
    }

    public int CompareTo(object obj)
    {
        // Casting throws InvalidCastException for other types, while null goes through to the
        // typed overload.
        return CompareTo((ExtractedChunk)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        ExtractedChunk extractedChunk = (ExtractedChunk)obj;
        if (this != null)
        {
            if (extractedChunk == null)
            {
                return 1;
            }

            // No field is compared here. The whole ordering, outline index included, comes from
            // LightHouseComparers.CompareExtractedChunkWith using the caller's comparer.
            return LightHouseComparers.CompareExtractedChunkWith(comp, this, extractedChunk, null);
        }

        if (extractedChunk != null)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Mixes fields in reverse order: text, tokenCount, ordinal, refLocator, then outlineIndex last
    /// through comp. Both ints are added raw.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string value = text;
            int num3;
            if (value == null)
            {
                num3 = 0;
            }
            else
            {
                num3 = value.GetHashCode();
            }

            num = num2 + (num3 + (num << 6) + (num >> 2));
            // For example, with null text the previous step leaves num = K. A tokenCount of 3 then
            // gives K + (3 + (K << 6) + (K >> 2)).
            num = -1640531527 + (tokenCount + (num << 6) + (num >> 2));
            num = -1640531527 + (ordinal + (num << 6) + (num >> 2));
            int num4 = -1640531527;
            value = refLocator;
            int num5;
            if (value == null)
            {
                num5 = 0;
            }
            else
            {
                num5 = value.GetHashCode();
            }

            num = num4 + (num5 + (num << 6) + (num >> 2));
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, outlineIndex) + (num << 6) + (num >> 2));
        }

        return 0;
    }

    public sealed override int GetHashCode()
    {
        // Uses the F# generic equality comparer, so records that are equal under Equals hash the
        // same.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// All five fields must match. The check returns false at the first difference, and the ints
    /// are compared with ==.
    /// </summary>
    public bool Equals(ExtractedChunk obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, outlineIndex, obj.outlineIndex))
            {
                if (string.Equals(refLocator, obj.refLocator))
                {
                    if (ordinal == obj.ordinal)
                    {
                        if (tokenCount == obj.tokenCount)
                        {
                            return string.Equals(text, obj.text);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// A null obj or an object of another type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ExtractedChunk other)
        {
            return Equals(other, comp);
        }

        return false;
    }

    public bool Equals(ExtractedChunk obj)
    {
        if (this != null)
        {
            if (obj == null)
            {
                return false;
            }

            // ER equality on the optional index. With int payloads it behaves like the comparer
            // overload.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(outlineIndex, obj.outlineIndex))
            {
                if (string.Equals(refLocator, obj.refLocator))
                {
                    if (ordinal == obj.ordinal)
                    {
                        if (tokenCount == obj.tokenCount)
                        {
                            return string.Equals(text, obj.text);
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Routes to the typed Equals only when obj is an ExtractedChunk; otherwise returns false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is ExtractedChunk other)
        {
            return Equals(other);
        }

        return false;
    }
}
