/*
 * Holds a snapshot of running statistics (count, mean, variance, standard deviation, optional
 * minimum and maximum, and an M2 value) as a mutable record with structural equality, hashing and
 * ordering. Every field is set through the constructor or later through its property setter, and
 * nothing here derives one field from another, so variance and standard deviation are stored
 * exactly as given. Ordering and the comparer-based equality walk the fields in declaration order
 * and stop at the first difference, while hashing folds them in reverse order. All three read
 * every field, so changing a property on an instance held in a hashed or sorted collection leaves
 * it misplaced.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class IncrementalStatsResult : IEquatable<IncrementalStatsResult>, IStructuralEquatable, IComparable<IncrementalStatsResult>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The backing fields are internal, so code in the same assembly can change them without the
    /// setters, and they are what comparison, hashing and equality read.
    /// </summary>
    internal int count;
    internal double mean;
    internal double variance;
    internal double stdDev;
    /// <summary>
    /// A null reference is how FSharpOption represents None, which is what the parameterless
    /// constructor leaves in Min and Max.
    /// </summary>
    internal FSharpOption<double> min;
    internal FSharpOption<double> max;
    internal double m2;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Count { get => count; set => count = value; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double Mean { get => mean; set => mean = value; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double Variance { get => variance; set => variance = value; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double StdDev { get => stdDev; set => stdDev = value; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<double> Min { get => min; set => min = value; }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<double> Max { get => max; set => max = value; }
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public double M2 { get => m2; set => m2 = value; }

    public IncrementalStatsResult(int count, double mean, double variance, double stdDev, FSharpOption<double> min, FSharpOption<double> max, double m2)
    {
        this.count = count;
        this.mean = mean;
        this.variance = variance;
        this.stdDev = stdDev;
        this.min = min;
        this.max = max;
        this.m2 = m2;
    }
    /// <summary>
    /// Leaves every field at its default: count 0, every double 0.0, and Min and Max null, i.e.
    /// None.
    /// </summary>
    public IncrementalStatsResult() {}
    /// <summary>
    /// The %+A printf pattern renders the record with each field's name and value.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IncrementalStatsResult, string>>(new PrintfFormat<FSharpFunc<IncrementalStatsResult, string>, Unit, string, string, IncrementalStatsResult>("%+A")).Invoke(this);
    /// <summary>
    /// Orders by count first as an integer, so a result with Count 3 sorts before one with Count 5
    /// whatever its mean; only a tie falls through to the remaining fields with the generic
    /// comparer. A null argument returns 1, placing null before any instance.
    /// </summary>
    public int CompareTo(IncrementalStatsResult obj)
    {
        if (obj == null)
        {
            return 1;
        }
        int num = count.CompareTo(obj.count);
        return (num != 0) ? num : CompareRemaining(LanguagePrimitives.GenericComparer, obj);
    }
    /// <summary>
    /// A null argument casts to null and returns 1, while an object of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((IncrementalStatsResult)obj);
    /// <summary>
    /// Same ordering as the typed overload, except that the supplied comparer is used for every
    /// field after count.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var tmpobj = (IncrementalStatsResult)obj;
        if (tmpobj == null)
        {
            return 1;
        }
        int num = count.CompareTo(tmpobj.count);
        return (num != 0) ? num : CompareRemaining(comp, tmpobj);
    }

    /// <summary>
    /// Compares mean, variance, standard deviation, min and max in turn, returning the first
    /// nonzero result; if all of them tie, the M2 comparison decides.
    /// </summary>
    private int CompareRemaining(IComparer comp, IncrementalStatsResult obj)
    {
        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mean, obj.mean);
        if (num != 0)
        {
            return num;
        }
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, variance, obj.variance);
        if (num != 0)
        {
            return num;
        }
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, stdDev, obj.stdDev);
        if (num != 0)
        {
            return num;
        }
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, min, obj.min);
        if (num != 0)
        {
            return num;
        }
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, max, obj.max);
        if (num != 0)
        {
            return num;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, m2, obj.m2);
    }

    /// <summary>
    /// Starts from 0 and folds each field in as -1640531527 + hash + (num &lt;&lt; 6) + (num
    /// &gt;&gt; 2), from M2 first to count last, with count added as its own hash; after the first
    /// step num is -1640531527 plus the hash of M2, and additions wrap on overflow in C#'s default
    /// unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, m2) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, max) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, min) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, stdDev) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, variance) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mean) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (count + ((num << 6) + (num >> 2)));
        return num;
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Doubles are compared with ==, so a NaN in any double field makes this return false even
    /// against the same instance; min and max go through the supplied comparer.
    /// </summary>
    public bool Equals(IncrementalStatsResult obj, IEqualityComparer comp)
    {
        if (obj != null && count == obj.count && mean == obj.mean && variance == obj.variance && stdDev == obj.stdDev && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, min, obj.min) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, max, obj.max))
        {
            return m2 == obj.m2;
        }
        return false;
    }
    public bool Equals(object obj, IEqualityComparer comp) => obj is IncrementalStatsResult obj2 && Equals(obj2, comp);
    /// <summary>
    /// Unlike the comparer overload, two NaN doubles count as equal here through EqualsOrBothNaN,
    /// and min and max use the generic equality intrinsic.
    /// </summary>
    public bool Equals(IncrementalStatsResult obj)
    {
        return obj != null
            && count == obj.count
            && EqualsOrBothNaN(mean, obj.mean)
            && EqualsOrBothNaN(variance, obj.variance)
            && EqualsOrBothNaN(stdDev, obj.stdDev)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(min, obj.min)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(max, obj.max)
            && EqualsOrBothNaN(m2, obj.m2);
    }
    public override bool Equals(object obj) => obj is IncrementalStatsResult obj2 && Equals(obj2);

    /// <summary>
    /// For example NaN and NaN give true, while 1.0 and NaN give false.
    /// </summary>
    private static bool EqualsOrBothNaN(double a, double b) => a == b || (double.IsNaN(a) && double.IsNaN(b));
}
