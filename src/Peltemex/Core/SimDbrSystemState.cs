/*
 * Holds twelve values (a Guid, four strings, six doubles and a bool) as an immutable-looking value
 * type, and supplies ordering, equality, hashing and F# structured text for them. Ordering and
 * equality both walk the fields in declaration order, while hashing folds them in reverse through
 * Combine. The comparer-taking overloads pass the comparer only to the Guid and to doubles that
 * fail the ordered tests, and compare strings ordinally on their own. The two families of Equals
 * differ on NaN: the comparer overload uses == and the typed overload uses double.Equals.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// default(SimDbrSystemState) leaves all strings null. Comparison, equality and hashing all accept
/// null strings.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public struct SimDbrSystemState : IEquatable<SimDbrSystemState>, IStructuralEquatable, IComparable<SimDbrSystemState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Added at every fold step in Combine, so even a hash of all-zero contributions is not zero.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// These fields are internal and not readonly, so code in the same assembly can assign them
    /// after construction; the public properties below only read them.
    /// </summary>
    internal Guid _drumWorkId;
    internal string _drumWorkName;
    internal double _drumUtilizationRate;
    internal string _bufferType;
    internal double _bufferSize;
    internal string _bufferLocation;
    internal double _currentBufferLevel;
    internal string _bufferZone;
    internal double _ropeReleaseRate;
    internal bool _isRopeSynchronized;
    internal double _wipReduction;
    internal double _leadTimeReduction;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly Guid DrumWorkId => _drumWorkId;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly string DrumWorkName => _drumWorkName;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly double DrumUtilizationRate => _drumUtilizationRate;
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public readonly string BufferType => _bufferType;
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public readonly double BufferSize => _bufferSize;
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public readonly string BufferLocation => _bufferLocation;
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public readonly double CurrentBufferLevel => _currentBufferLevel;
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public readonly string BufferZone => _bufferZone;
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public readonly double RopeReleaseRate => _ropeReleaseRate;
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public readonly bool IsRopeSynchronized => _isRopeSynchronized;
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public readonly double WipReduction => _wipReduction;
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public readonly double LeadTimeReduction => _leadTimeReduction;

    /// <summary>
    /// Keeps fields and properties from being trimmed, because the %+A printing in ToString reads
    /// them by reflection.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields |
        DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SimDbrSystemState))]
    public SimDbrSystemState( Guid drumWorkId, string drumWorkName, double drumUtilizationRate, string bufferType, double bufferSize, string bufferLocation, double currentBufferLevel, string bufferZone, double ropeReleaseRate, bool isRopeSynchronized, double wipReduction, double leadTimeReduction)
    {
        // Every argument is stored unchanged: null strings, NaN, infinities and negative sizes or
        // rates are all accepted.
        _drumWorkId = drumWorkId;
        _drumWorkName = drumWorkName;
        _drumUtilizationRate = drumUtilizationRate;
        _bufferType = bufferType;
        _bufferSize = bufferSize;
        _bufferLocation = bufferLocation;
        _currentBufferLevel = currentBufferLevel;
        _bufferZone = bufferZone;
        _ropeReleaseRate = ropeReleaseRate;
        _isRopeSynchronized = isRopeSynchronized;
        _wipReduction = wipReduction;
        _leadTimeReduction = leadTimeReduction;
    }

    /// <summary>
    /// The "%+A" format names each field in its output, so renaming a property changes the text
    /// callers see.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SimDbrSystemState, string>>(
        new PrintfFormat<FSharpFunc<SimDbrSystemState, string>, Unit, string, string, SimDbrSystemState>(
            $"%+A")).Invoke(this);

    /// <summary>
    /// Negative zero and positive zero pass the equality test and compare as 0. For example, x =
    /// 1.5 and y = 2.0 return -1 from the first test.
    /// </summary>
    private static int CompareDouble(double x, double y, IComparer comp)
    {
        if (x < y) return -1;
        if (x > y) return 1;
        if (x == y) return 0;
        // Only NaN reaches this line, since every ordered pair returns above; the comparer then
        // decides where NaN sorts, so a NaN field still yields an ordering.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
    }

    /// <summary>
    /// Every one of the twelve fields takes part, so two values compare as 0 only when all twelve
    /// tie.
    /// </summary>
    private int CompareFields(SimDbrSystemState other, IComparer comp)
    {
        // Ordering is lexicographic in declaration order, so the drum work id dominates and later
        // fields only break ties.
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _drumWorkId, other._drumWorkId);
        if (result != 0) return result;
        // Ordinal comparison is culture-independent, and a null string sorts before any non-null
        // one.
        result = string.CompareOrdinal(_drumWorkName, other._drumWorkName);
        if (result != 0) return result;
        result = CompareDouble(_drumUtilizationRate, other._drumUtilizationRate, comp);
        if (result != 0) return result;
        result = string.CompareOrdinal(_bufferType, other._bufferType);
        if (result != 0) return result;
        result = CompareDouble(_bufferSize, other._bufferSize, comp);
        if (result != 0) return result;
        result = string.CompareOrdinal(_bufferLocation, other._bufferLocation);
        if (result != 0) return result;
        result = CompareDouble(_currentBufferLevel, other._currentBufferLevel, comp);
        if (result != 0) return result;
        result = string.CompareOrdinal(_bufferZone, other._bufferZone);
        if (result != 0) return result;
        result = CompareDouble(_ropeReleaseRate, other._ropeReleaseRate, comp);
        if (result != 0) return result;
        // Orders false before true.
        result = (_isRopeSynchronized ? 1 : 0) - (other._isRopeSynchronized ? 1 : 0);
        if (result != 0) return result;
        result = CompareDouble(_wipReduction, other._wipReduction, comp);
        if (result != 0) return result;
        // The last field's result is returned as is, so the final tie-break can also decide the
        // whole comparison.
        return CompareDouble(_leadTimeReduction, other._leadTimeReduction, comp);
    }

    /// <summary>
    /// Delegates with F#'s generic comparer, which is also what reaches the Guid and any NaN
    /// double.
    /// </summary>
    public int CompareTo(SimDbrSystemState obj) => CompareFields(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument or one of another type throws instead of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SimDbrSystemState)obj);

    /// <summary>
    /// The supplied comparer is passed down to CompareFields unchanged; unboxing a null or mistyped
    /// argument throws before any field is read.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareFields((SimDbrSystemState)obj, comp);

    /// <summary>
    /// Overflow wraps in the default unchecked context. From hash 0 with value 1 this gives
    /// -1640531527 + 1 = -1640531526.
    /// </summary>
    private static int Combine(int hash, int value) => HashSeed + (value + ((hash << 6) + (hash >> 2)));

    /// <summary>
    /// The comparer hashes the Guid and the doubles, but each string uses its own GetHashCode,
    /// matching the comparer-free string.Equals used for equality.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        // Fields are folded in reverse declaration order. Changing the order changes every hash
        // value, though equality is unaffected.
        int hash = 0;
        // Each step computes HashSeed + value + (hash << 6) + (hash >> 2); the right shift is
        // arithmetic, so a negative running hash stays negative in that term.
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _leadTimeReduction));
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _wipReduction));
        // The bool enters directly as 1 or 0 instead of going through the comparer.
        hash = Combine(hash, _isRopeSynchronized ? 1 : 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ropeReleaseRate));
        // A null string contributes 0. String hashes are randomized per process, so these hash
        // codes must not be stored or compared across runs.
        hash = Combine(hash, _bufferZone?.GetHashCode() ?? 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _currentBufferLevel));
        hash = Combine(hash, _bufferLocation?.GetHashCode() ?? 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _bufferSize));
        hash = Combine(hash, _bufferType?.GetHashCode() ?? 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _drumUtilizationRate));
        hash = Combine(hash, _drumWorkName?.GetHashCode() ?? 0);
        hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _drumWorkId));
        // The Guid is folded last, so its contribution is shifted least and affects the low bits
        // most directly.
        return hash;
    }

    /// <summary>
    /// Uses the same comparer as CompareTo's generic path, so the parameterless hash and
    /// Equals(object) work together for dictionary keys.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Only the Guid goes through the comparer; the doubles use ==, so 0.0 equals -0.0 and a NaN
    /// field makes the value unequal to itself.
    /// </summary>
    public bool Equals(SimDbrSystemState obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _drumWorkId, obj._drumWorkId)
        && string.Equals(_drumWorkName, obj._drumWorkName)
        && _drumUtilizationRate == obj._drumUtilizationRate
        && string.Equals(_bufferType, obj._bufferType)
        && _bufferSize == obj._bufferSize
        && string.Equals(_bufferLocation, obj._bufferLocation)
        && _currentBufferLevel == obj._currentBufferLevel
        && string.Equals(_bufferZone, obj._bufferZone)
        && _ropeReleaseRate == obj._ropeReleaseRate
        && _isRopeSynchronized == obj._isRopeSynchronized
        && _wipReduction == obj._wipReduction
        && _leadTimeReduction == obj._leadTimeReduction;

    /// <summary>
    /// Returns false for null or any other type rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is SimDbrSystemState other && Equals(other, comp);

    /// <summary>
    /// double.Equals treats NaN as equal to NaN, so a value holding NaN still equals itself here,
    /// unlike the comparer overload above.
    /// </summary>
    public bool Equals(SimDbrSystemState obj) =>
        _drumWorkId.Equals(obj._drumWorkId)
        && string.Equals(_drumWorkName, obj._drumWorkName)
        && _drumUtilizationRate.Equals(obj._drumUtilizationRate)
        && string.Equals(_bufferType, obj._bufferType)
        && _bufferSize.Equals(obj._bufferSize)
        && string.Equals(_bufferLocation, obj._bufferLocation)
        && _currentBufferLevel.Equals(obj._currentBufferLevel)
        && string.Equals(_bufferZone, obj._bufferZone)
        && _ropeReleaseRate.Equals(obj._ropeReleaseRate)
        && _isRopeSynchronized == obj._isRopeSynchronized
        && _wipReduction.Equals(obj._wipReduction)
        && _leadTimeReduction.Equals(obj._leadTimeReduction);

    /// <summary>
    /// Unboxes to the typed Equals, so object equality follows the double.Equals rules rather than
    /// the == rules of the comparer overload.
    /// </summary>
    public override bool Equals(object obj) =>
        obj is SimDbrSystemState other && Equals(other);
}
