/*
 * Stores one immutable set of timing and efficiency figures taken at a moment, with the value
 * equality, ordering and hashing of an F# record struct. Ordering goes field by field with
 * Timestamp first, and the CompareTo overloads share that chain through CompareWith. The
 * parameterless Equals treats two NaN figures as equal, while the comparer-taking Equals uses
 * plain ==. ToString prints the record through F# formatting.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
  /// <summary>
  /// Point-in-time snapshot of performance metrics.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public readonly struct PerformanceSnapshot: IEquatable<PerformanceSnapshot>, IStructuralEquatable, IComparable<PerformanceSnapshot>, IComparable, IStructuralComparable {
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DateTime Timestamp { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double CycleTime { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double Throughput { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double Utilization { get; }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public double Quality { get; }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public double OEE { get; }

    /// <summary>
    /// Keeps every field and property of this type when the app is trimmed, so reflection over them
    /// still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PerformanceSnapshot))]
    public PerformanceSnapshot(DateTime timestamp, double cycleTime, double throughput, double utilization, double quality, double oEE) :this()
      => (Timestamp, CycleTime, Throughput, Utilization, Quality, OEE) = (timestamp, cycleTime, throughput, utilization, quality, oEE);
    
    public override string ToString() {
        // %+A is F#'s structured format, which prints the record with its field names and values;
        // the format is built anew on each call.
        var format = new PrintfFormat<FSharpFunc<PerformanceSnapshot, string>, Unit, string, string, PerformanceSnapshot>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PerformanceSnapshot, string>>(format).Invoke(this);
    }

    /// <summary>
    /// Orders two doubles with the usual operators. Only when none of &lt;, &gt; or == holds, which
    /// happens when either value is NaN, is the decision passed to the supplied comparer. For
    /// example, (1.0, 2.0) gives -1 at once, while (NaN, 2.0) is settled by the comparer.
    /// </summary>
    private static int CompareDoubles(double x, double y, IComparer comparer) {
        if (x < y)
            return -1;
        if (x > y)
            return 1;
        if (x == y)
            return 0;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, x, y);
    }

    /// <summary>
    /// Counts two NaNs as equal, which plain == never does; for example, (NaN, NaN) gives true and
    /// (NaN, 1.0) gives false.
    /// </summary>
    private static bool EqualsWithNaN(double x, double y) {
        return x == y || (double.IsNaN(x) && double.IsNaN(y));
    }

    /// <summary>
    /// Compares fields in the order Timestamp, CycleTime, Throughput, Utilization, Quality, OEE and
    /// returns the first nonzero result. For example, equal timestamps with CycleTime 1.5 against
    /// 2.0 give -1, and the later fields are never read.
    /// </summary>
    private int CompareWith(PerformanceSnapshot other, IComparer comparer) {
        int result = DateTime.Compare(Timestamp, other.Timestamp);
        if (result != 0)
            return result;

        result = CompareDoubles(CycleTime, other.CycleTime, comparer);
        if (result != 0)
            return result;

        result = CompareDoubles(Throughput, other.Throughput, comparer);
        if (result != 0)
            return result;

        result = CompareDoubles(Utilization, other.Utilization, comparer);
        if (result != 0)
            return result;

        result = CompareDoubles(Quality, other.Quality, comparer);
        if (result != 0)
            return result;

        return CompareDoubles(OEE, other.OEE, comparer);
    }

    public int CompareTo(PerformanceSnapshot obj) {
        return CompareWith(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// The cast throws when obj is another type, and unboxing null into this struct throws too.
    /// </summary>
    public int CompareTo(object obj) {
        return CompareTo((PerformanceSnapshot)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
        return CompareWith((PerformanceSnapshot)obj, comp);
    }

    /// <summary>
    /// Folds each field's hash into acc, from OEE up to Timestamp. Each step adds the field hash to
    /// the running value shifted left by 6 plus the running value shifted right by 2, then adds the
    /// constant.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        int acc = 0;
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, OEE) + ((acc << 6) + (acc >> 2)));
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, Quality) + ((acc << 6) + (acc >> 2)));
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, Utilization) + ((acc << 6) + (acc >> 2)));
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, Throughput) + ((acc << 6) + (acc >> 2)));
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, CycleTime) + ((acc << 6) + (acc >> 2)));
        acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, Timestamp) + ((acc << 6) + (acc >> 2)));
        return acc;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares doubles with ==, so a NaN in any field makes the result false even when both sides
    /// hold NaN.
    /// </summary>
    public bool Equals(PerformanceSnapshot obj, IEqualityComparer comp) {
        return DateTime.Equals(Timestamp, obj.Timestamp)
            && CycleTime == obj.CycleTime
            && Throughput == obj.Throughput
            && Utilization == obj.Utilization
            && Quality == obj.Quality
            && OEE == obj.OEE;
    }

    /// <summary>
    /// Returns false for null or for any object that is not a PerformanceSnapshot, rather than
    /// throwing as the CompareTo overloads do.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
         switch (obj) {
               case PerformanceSnapshot snapshot:
               return Equals(snapshot, comp);
               default:
               return false;
             }
    }

    /// <summary>
    /// Uses the same field order as the ordering, but passes doubles through EqualsWithNaN, so two
    /// snapshots that both hold NaN in OEE can still be equal.
    /// </summary>
    public bool Equals(PerformanceSnapshot obj) {
        return DateTime.Equals(Timestamp, obj.Timestamp)
            && EqualsWithNaN(CycleTime, obj.CycleTime)
            && EqualsWithNaN(Throughput, obj.Throughput)
            && EqualsWithNaN(Utilization, obj.Utilization)
            && EqualsWithNaN(Quality, obj.Quality)
            && EqualsWithNaN(OEE, obj.OEE);
    }

    public override bool Equals(object obj) {
         switch (obj) {
               case PerformanceSnapshot snapshot:
               return Equals(snapshot);
               default:
               return false;
             }
    }
}
}
