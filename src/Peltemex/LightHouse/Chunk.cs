using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using App.Comparison;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

/// <summary>
/// Immutable record of one text passage, with position (RefLocator, Ordinal) and TokenCount.
/// Equality covers all seven fields, so two chunks with equal text but different ids are not equal.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Chunk : IEquatable<Chunk>, IComparable<Chunk>, System.IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long idValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal long documentIdValue;

    /// <summary>
    /// None means the chunk is not attached to any outline entry.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<long> outlineIdValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string refLocatorValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int ordinalValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int tokenCountValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string textValue;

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
    public FSharpOption<long> OutlineId
    {
        [DebuggerNonUserCode]
        get { return outlineIdValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string RefLocator
    {
        [DebuggerNonUserCode]
        get { return refLocatorValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int Ordinal
    {
        [DebuggerNonUserCode]
        get { return ordinalValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int TokenCount
    {
        [DebuggerNonUserCode]
        get { return tokenCountValue; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string Text
    {
        [DebuggerNonUserCode]
        get { return textValue; }
    }

    /// <summary>
    /// Keeps fields and properties reachable after trimming for reflection-based printing and
    /// comparison.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Chunk))]
    public Chunk(long id, long documentId, FSharpOption<long> outlineId, string refLocator, int ordinal, int tokenCount, string text)
    {
        this.idValue = id;
        this.documentIdValue = documentId;
        this.outlineIdValue = outlineId;
        this.refLocatorValue = refLocator;
        this.ordinalValue = ordinal;
        this.tokenCountValue = tokenCount;
        this.textValue = text;
    }

    /// <summary>
    /// Returns the string representation of the object.
    /// </summary>
    /// <returns><see cref="string"/> that represents the object.</returns>
    public override string ToString()
    {
        // Printing includes the full Text, so the output can be as long as the passage.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<Chunk, string>, Unit, string, string, Chunk>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the default comparison.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    public int CompareTo(Chunk? obj)
    {
        // A null argument sorts before any instance.
        if (obj == null)
            return 1;

        int num;
        long num2 = this.Id;
        long iD = obj.Id;
        // Sign-only comparison avoids the overflow a plain subtraction of longs could cause.
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        // DocumentId only breaks ties between equal Ids.
        num2 = this.DocumentId;
        iD = obj.DocumentId;
        num = ((num2 > iD) ? 1 : 0) - ((num2 < iD) ? 1 : 0);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        // The OutlineId result is returned at once only when negative. Otherwise it is passed to
        // LightHouseComparers.CompareChunk with both chunks.
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.OutlineId, obj.OutlineId);
        if (num < 0)
            return num;

        return LightHouseComparers.CompareChunk(this, obj, num, null);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the default comparison.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    public int CompareTo(object obj)
    {
        // Throws InvalidCastException for a non-Chunk argument. Null returns 1.
        return CompareTo((Chunk)obj);
    }

    /// <summary>
    /// Returns a System.Int32 value indicating the relative order of this object amongst other objects using the specified System.Collections.IComparer implementation.
    /// </summary>
    /// <returns>A negative value if this object precedes obj, 0 if this object and obj occur in the same position in the sort order, and a positive value if this object follows obj.</returns>
    /// <param name="obj">An object to compare with this instance</param>
    /// <param name="comp">An System.Collections.IComparer to compare with</param>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        Chunk obj2 = (Chunk)obj;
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

        // After Id and DocumentId tie, the rest of the ordering is left to
        // LightHouseComparers.CompareChunkWith with the caller's comparer.
        return LightHouseComparers.CompareChunkWith(comp, this, obj2, null);
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="obj">An object to compare with this object.</param>
    /// <param name="comp">the equality comparison mechanism to use for the structural types.</param>
    public bool Equals(Chunk obj, System.Collections.IEqualityComparer comp)
    {
        if (obj == null)
            return false;

        if (Id != obj.Id)
            return false;

        if (DocumentId != obj.DocumentId)
            return false;

        // The supplied comparer decides equality of the OutlineId option.
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.OutlineId, obj.OutlineId))
            return false;

        if (!string.Equals(RefLocator, obj.RefLocator))
            return false;

        if (Ordinal != obj.Ordinal)
            return false;

        if (TokenCount != obj.TokenCount)
            return false;

        return string.Equals(Text, obj.Text);
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
    /// <param name="obj">An object to compare with this object.</param>
    public bool Equals(Chunk obj)
    {
        if (obj == null)
            return false;

        if (Id != obj.Id)
            return false;

        if (DocumentId != obj.DocumentId)
            return false;

        // ER semantics match default F# equality for the option field.
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.OutlineId, obj.OutlineId))
            return false;

        if (!string.Equals(RefLocator, obj.RefLocator))
            return false;

        if (Ordinal != obj.Ordinal)
            return false;

        if (TokenCount != obj.TokenCount)
            return false;

        // Text is compared last because it is the costliest field. Cheaper numeric fields reject
        // most mismatches first.
        return string.Equals(Text, obj.Text);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to a specified object using a specified System.Collections.IEqualityComparer.
    /// </summary>
    /// <returns>true if the objects are equal; otherwise, false.</returns>
    /// <param name="obj">An object.</param>
    /// <param name="comp">the equality comparison mechanism to use for the structural types.</param>
    public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
    {
        // A non-Chunk argument becomes null and gives false.
        return this.Equals((obj as Chunk) ?? null, comp);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    public sealed override int GetHashCode()
    {
        // The same path as the comparer overload with the default generic comparer, so both give
        // equal hashes for default equality.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns a hash code for this instance using the specified hashing mechanism for structural types.
    /// </summary>
    /// <returns>A 32-bit signed integer hash code.</returns>
    /// <param name="comp">the structural hashing mechanism.</param>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        // The hash is computed by LightHouseComparers.GetChunkHashCode. Equal chunks must hash
        // equally for dictionary and set use.
        return LightHouseComparers.GetChunkHashCode(comp, this, null);
    }

    /// <summary>
    /// Determines whether the specified System.Object is equal to the current instance.
    /// </summary>
    /// <returns>true if the specified System.Object is equal to the current instance; otherwise, false.</returns>
    /// <param name="obj">The System.Object to compare with this instance.</param>
    public override bool Equals(object? obj)
    {
        return this.Equals(obj as Chunk);
    }
}
