using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

/// <summary>
/// Immutable record of one outline entry. All fields are set once in the constructor, so equality,
/// ordering and hash stay stable for the object's lifetime and it is fine as a dictionary key or
/// sorted-set element.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class OutlineNode : IEquatable<OutlineNode>, IComparable<OutlineNode>, System.IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long idValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long documentIdValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<long> parentIdValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ordinalValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal OutlineNodeType nodeTypeValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string labelValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string refLocatorValue;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public long Id
    {
        [DebuggerNonUserCode]
        get { return idValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public long DocumentId
    {
        [DebuggerNonUserCode]
        get { return documentIdValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<long> ParentId
    {
        [DebuggerNonUserCode]
        get { return parentIdValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int Ordinal
    {
        [DebuggerNonUserCode]
        get { return ordinalValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public OutlineNodeType NodeType
    {
        [DebuggerNonUserCode]
        get { return nodeTypeValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public string Label
    {
        [DebuggerNonUserCode]
        get { return labelValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string RefLocator
    {
        [DebuggerNonUserCode]
        get { return refLocatorValue; }
    }

    /// <summary>
    /// Keeps every field and property reachable after trimming, because the "%+A" printing and
    /// structural comparison read members by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(OutlineNode))]
    public OutlineNode(long id, long documentId, FSharpOption<long> parentId, int ordinal, OutlineNodeType nodeType, string label, string refLocator)
    {
        this.idValue = id;
        this.documentIdValue = documentId;
        this.parentIdValue = parentId;
        this.ordinalValue = ordinal;
        this.nodeTypeValue = nodeType;
        this.labelValue = label;
        this.refLocatorValue = refLocator;
    }

    /// <summary>
    /// Returns the string representation of the object.
    /// </summary>
    /// <returns><see cref="string"/> that represents the object.</returns>
    public override string ToString()
    {
        // "%+A" prints the record with field names, so output follows field order and changes if a
        // field is renamed.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<OutlineNode, string>, Unit, string, string, OutlineNode>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the default comparison.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    public int CompareTo(OutlineNode? obj)
    {
        // A null argument always sorts before any instance, so this returns 1.
        if (obj == null)
            return 1;

        int num;
        long num2 = this.Id;
        long iD = obj.Id;
        // Yields -1, 0 or 1 without subtracting. Subtracting two longs could overflow:
        // long.MinValue - 1 wraps to a positive result.
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        // Fields are compared in declaration order and each later field only breaks ties. Nodes
        // therefore order by Id first, and DocumentId only matters between equal Ids.
        num2 = this.DocumentId;
        iD = obj.DocumentId;
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        // Uses the default generic comparer, so None vs Some and the wrapped longs compare the
        // same way as F# option comparison.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.ParentId, obj.ParentId);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        int num3;
        // Ordinal is an int but iD is still a long, so the comparison widens the int without loss.
        num = Ordinal;
        iD = obj.Ordinal;
        num3 = ((num > iD) ? 1 : 0) - ((num < iD) ? 1 : 0);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        OutlineNodeType nodeType = NodeType;
        OutlineNodeType nodeType2 = obj.NodeType;
        num3 = nodeType.CompareTo((object)nodeType2, genericComparer);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        // Ordinal, culture-independent comparison keeps sort order the same on every machine. A
        // null label sorts before any non-null label.
        num3 = string.CompareOrdinal(Label, obj.Label);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        // The last tie-breaker, so zero here means every field matched. This agrees with Equals,
        // which checks the same seven fields.
        return string.CompareOrdinal(RefLocator, obj.RefLocator);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the default comparison.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    public int CompareTo(object obj)
    {
        // Throws InvalidCastException when obj is not an OutlineNode. A null obj casts to null and
        // returns 1.
        return CompareTo((OutlineNode)obj);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the specified System.Collections.IComparer implementation.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    /// <param name="comp">An System.Collections.IComparer to compare with</param>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // Same field order as the typed overload, but the supplied comparer is used for ParentId
        // and NodeType so structural comparison passes through.
        OutlineNode obj2 = (OutlineNode)obj;
        if (obj2 == null)
            return 1;

        int num;
        long num2 = this.Id;
        long iD = obj2.Id;
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        num2 = this.DocumentId;
        iD = obj2.DocumentId;
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.ParentId, obj2.ParentId);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        int num3;
        num = Ordinal;
        iD = obj2.Ordinal;
        num3 = ((num > iD) ? 1 : 0) - ((num < iD) ? 1 : 0);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        OutlineNodeType nodeType = NodeType;
        OutlineNodeType nodeType2 = obj2.NodeType;
        num3 = nodeType.CompareTo((object)nodeType2, comp);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        num3 = string.CompareOrdinal(Label, obj2.Label);
        if (num3 < 0)
            return num3;

        if (num3 > 0)
            return num3;

        return string.CompareOrdinal(RefLocator, obj2.RefLocator);
    }

    /// <summary>
    /// Determines whether the specified System.Object is equal to the current instance.
    /// </summary>
    /// <returns>true if the specified System.Object is equal to the current instance; otherwise, false.</returns>
    /// <param name="obj">The System.Object to compare with this instance.</param>
    public override bool Equals(object? obj)
    {
        // A non-OutlineNode argument becomes null and gives false.
        return this.Equals(obj as OutlineNode);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to a specified object using a specified System.Collections.IEqualityComparer.
    /// </summary>
    /// <returns>true if the objects are equal; otherwise, false.</returns>
    /// <param name="obj">An object.</param>
    /// <param name="comp">the equality comparison mechanism to use for the structural types.</param>
    public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
    {
        return this.Equals((obj as OutlineNode) ?? null, comp);
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="obj">An object to compare with this object.</param>
    public bool Equals(OutlineNode obj)
    {
        if (obj == null)
            return false;

        if (Id != obj.Id)
            return false;

        if (DocumentId != obj.DocumentId)
            return false;

        // Uses ER equality semantics for the option, matching the default F# equality of the
        // record.
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.ParentId, obj.ParentId))
            return false;

        if (Ordinal != obj.Ordinal)
            return false;

        if (!NodeType.Equals(obj.NodeType))
            return false;

        // Two null strings are equal here, matching CompareOrdinal returning 0 for two nulls.
        if (!string.Equals(Label, obj.Label))
            return false;

        return string.Equals(RefLocator, obj.RefLocator);
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="obj">An object to compare with this object.</param>
    /// <param name="comp">the equality comparison mechanism to use for the structural types.</param>
    public bool Equals(OutlineNode obj, System.Collections.IEqualityComparer comp)
    {
        if (obj == null)
            return false;

        if (Id != obj.Id)
            return false;

        if (DocumentId != obj.DocumentId)
            return false;

        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.ParentId, obj.ParentId))
            return false;

        if (Ordinal != obj.Ordinal)
            return false;

        if (!NodeType.Equals(obj.NodeType, comp))
            return false;

        if (!string.Equals(Label, obj.Label))
            return false;

        return string.Equals(RefLocator, obj.RefLocator);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns a hash code for this instance using the specified hashing mechanism for structural types.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    /// <param name="comp">the structural hashing mechanism.</param>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        int num = 0;
        // Mixes fields from last to first, so Id is folded in last. At each step the running value
        // is shifted left by 6 and right by 2 and added with a fixed constant. Overflow wraps
        // silently in unchecked arithmetic.
        num = -1640531527 + ((((RefLocator == null) ? 0 : RefLocator.GetHashCode()) + ((num << 6) + (num >> 2))));
        // String hashes are randomized per process in .NET, so this hash must not be persisted or
        // compared across runs.
        num = -1640531527 + ((((Label == null) ? 0 : Label.GetHashCode()) + ((num << 6) + (num >> 2))));
        num = -1640531527 + ((NodeType.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        num = -1640531527 + ((Ordinal + ((num << 6) + (num >> 2))));
        num = -1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ParentId) + ((num << 6) + (num >> 2))));
        // Folds the 64-bit value by XOR of its low and high 32 bits. For example, 0x1_00000001
        // gives 1 ^ 1 = 0, the same as DocumentId 0.
        num = -1640531527 + ((((int)DocumentId) ^ (int)(DocumentId >> 32)) + ((num << 6) + (num >> 2)));
        return -1640531527 + ((((int)Id) ^ (int)(Id >> 32)) + ((num << 6) + (num >> 2)));
    }
}
