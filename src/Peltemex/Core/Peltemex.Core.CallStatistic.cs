/*
 * Defines three immutable record types for per-call timing data. The first holds a mean, a
 * standard deviation and a coefficient of variation. The second pairs incremental statistics with
 * an optional last start time, and the third holds an optional start time, an integer history list
 * and two counts. Values are set only through the constructors and exposed as get-only properties,
 * so a change means building a new instance. Equality, hashing and ordering are structural: each
 * type compares its fields in declaration order and stops at the first difference, and each hash
 * is the sum of its field hashes.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

#nullable enable annotations
#pragma warning disable CS8603
#pragma warning disable CS8618

/// <summary>
/// Immutable timing summary whose three doubles decide equality, hashing and ordering.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class PerformanceMetrics : IEquatable<PerformanceMetrics?>, System.Collections.IStructuralEquatable, IComparable<PerformanceMetrics?>, IComparable, System.Collections.IStructuralComparable
{
  /// <summary>
  ///   特定の呼び出しにおける平均経過時間 [ms]
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public double AverageTime { get; }
  /// <summary>
  ///   特定の呼び出しにおける経過時間の標準偏差 [ms]
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public double StdDev { get; }
  /// <summary>
  ///   特定の呼び出しにおける経過時間の変動係数 StdDev / AverageTime
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public double CoefficientOfVariation { get; }

  [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.PerformanceMetrics))]
  public PerformanceMetrics(double averageTime, double stdDev, double coefficientOfVariation)
  {
    // Values are stored as given; nothing here computes or checks that CoefficientOfVariation
    // equals StdDev / AverageTime (for example 2.0 / 8.0 = 0.25).
    this.AverageTime = averageTime;
    this.StdDev = stdDev;
    this.CoefficientOfVariation = coefficientOfVariation;
  }

  /// <summary>
  /// Gives doubles a total order. For ordinary values one of &lt;, &gt; or == holds, so 1.0 vs 2.0
  /// returns -1. Only when a NaN is involved do all three tests fail, and the F# generic comparison
  /// with the supplied comparer decides instead.
  /// </summary>
  private static int CompareDouble(System.Collections.IComparer comp, double x, double y) => x < y ? -1 : (x > y ? 1 : (x == y ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y)));

  /// <summary>
  /// Lexicographic comparison: AverageTime decides first, and the later fields matter only on a
  /// tie.
  /// </summary>
  private int CompareFields(PerformanceMetrics obj, System.Collections.IComparer comp)
  {
    int compareTo = CompareDouble(comp, this.AverageTime, obj.AverageTime);
    if (compareTo != 0)
      return compareTo;
    // Example: (10, 3, 0.3) vs (10, 2, 0.2) ties on AverageTime, then StdDev 3 > 2 returns 1 and
    // CoefficientOfVariation is never read.
    compareTo = CompareDouble(comp, this.StdDev, obj.StdDev);
    if (compareTo != 0)
      return compareTo;
    return CompareDouble(comp, this.CoefficientOfVariation, obj.CoefficientOfVariation);
  }

  /// <summary>
  ///   Print the object using `%+A`
  /// </summary>
  public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.PerformanceMetrics, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.PerformanceMetrics>("%+A")).Invoke(this);
  /// <summary>
  /// A null argument sorts before any instance. Fields are compared with F#'s generic comparer.
  /// </summary>
  public int CompareTo(global::Peltemex.Core.PerformanceMetrics obj) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : this.CompareFields(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer));
  /// <summary>
  /// The cast throws InvalidCastException for an object of another type. Null casts to null and
  /// yields 1.
  /// </summary>
  public int CompareTo(object obj) => this.CompareTo((PerformanceMetrics?)obj);
  /// <summary>
  /// Same null rules as the typed overload, but the caller's comparer is passed down to each field
  /// comparison.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp) => this == null ? ((PerformanceMetrics?)obj == null ? 0 : -1) : ((PerformanceMetrics?)obj == null ? 1 : this.CompareFields((PerformanceMetrics)obj, comp));
  /// <summary>
  /// Adds the three field hashes. Addition order does not change the sum, and overflow wraps
  /// because C# arithmetic is unchecked by default.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.CoefficientOfVariation) + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.StdDev) + Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.AverageTime);
  public sealed override int GetHashCode() => this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  /// <summary>
  /// Fields are compared with ==, so a NaN field makes this overload return false even against the
  /// same values, while 0.0 and -0.0 count as equal.
  /// </summary>
  public bool Equals(PerformanceMetrics? obj, System.Collections.IEqualityComparer comp) => this == null ? obj == null : obj != null && this.AverageTime == obj.AverageTime && this.StdDev == obj.StdDev && this.CoefficientOfVariation == obj.CoefficientOfVariation;
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is PerformanceMetrics x && this.Equals(x, comp);
  /// <summary>
  /// Uses F# equivalence-relation equality, under which NaN equals NaN. This keeps an instance
  /// equal to itself and consistent with its hash, for example as a dictionary key.
  /// </summary>
  public bool Equals(PerformanceMetrics? obj) => this == null ? obj == null : obj != null && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.AverageTime, obj.AverageTime) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.StdDev, obj.StdDev) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.CoefficientOfVariation, obj.CoefficientOfVariation);
  /// <summary>
  /// Returns false, without throwing, for null or any other type.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is PerformanceMetrics obj1 && this.Equals(obj1);
}

/// <summary>
/// Immutable pair of incremental statistics and an optional DateTime, compared and hashed
/// structurally.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CallStatsState : IEquatable<CallStatsState?>, System.Collections.IStructuralEquatable, IComparable<CallStatsState?>, IComparable, System.Collections.IStructuralComparable
{
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public IncrementalStatsResult Stats { get; }
  /// <summary>
  /// An F# option: None is represented by null, Some wraps a DateTime.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public global::Microsoft.FSharp.Core.FSharpOption<DateTime> LastStartAt { get; }

  [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.CallStatsState))]
  public CallStatsState(IncrementalStatsResult stats, global::Microsoft.FSharp.Core.FSharpOption<DateTime> lastStartAt)
  {
    this.Stats = stats;
    this.LastStartAt = lastStartAt;
  }

  /// <summary>
  ///   Print the object using `%+A`
  /// </summary>
  public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.CallStatsState, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.CallStatsState>("%+A")).Invoke(this);
  /// <summary>
  /// Stats decides the order; LastStartAt is consulted only when Stats compares equal.
  /// </summary>
  public int CompareTo(global::Peltemex.Core.CallStatsState obj)
  {
    if (this == null)
      return obj == null ? 0 : -1;
    if (obj == null)
      return 1;
    // Delegates to the structural comparison of the statistics type, using F#'s generic comparer.
    int compareTo = this.Stats.CompareTo(obj.Stats, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
    if (compareTo < 0)
      return compareTo;
    // Under F# option ordering, None sorts before any Some, and two Somes compare their DateTime
    // values.
    return compareTo > 0 ? compareTo : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.LastStartAt, obj.LastStartAt);
  }

  public int CompareTo(object obj) => this.CompareTo((CallStatsState?) obj);
  /// <summary>
  /// Same ordering as the typed overload, but the caller's comparer is used for both fields. The
  /// argument is cast each time it is read.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp)
  {
    if (this == null)
      return (CallStatsState?) obj == null ? 0 : -1;
    if ((CallStatsState?) obj == null)
      return 1;
    int compareTo = this.Stats.CompareTo(((CallStatsState?) obj).Stats, comp);
    if (compareTo < 0)
      return compareTo;
    return compareTo > 0 ? compareTo : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.LastStartAt, ((CallStatsState?) obj).LastStartAt);
  }

  /// <summary>
  /// Sum of the option hash and the Stats hash, both computed with the supplied comparer.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.LastStartAt) + this.Stats.GetHashCode(comp);
  public sealed override int GetHashCode() => this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  /// <summary>
  /// Both fields are checked with the caller's comparer, and Stats is checked first.
  /// </summary>
  public bool Equals(global::Peltemex.Core.CallStatsState? obj, System.Collections.IEqualityComparer comp) => this == null ? obj == null : obj != null && this.Stats.Equals(obj.Stats, comp) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.LastStartAt, obj.LastStartAt);
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is global::Peltemex.Core.CallStatsState x && this.Equals(x, comp);
  /// <summary>
  /// Stats uses its own Equals, and the option uses equivalence-relation equality, so two None
  /// values are equal.
  /// </summary>
  public bool Equals(global::Peltemex.Core.CallStatsState? obj) => this == null ? obj == null : obj != null && this.Stats.Equals(obj.Stats) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(this.LastStartAt, obj.LastStartAt);
  public sealed override bool Equals(object obj) => obj is global::Peltemex.Core.CallStatsState obj1 && this.Equals(obj1);
}

/// <summary>
/// Immutable execution snapshot: optional start time, an integer history list and two counts,
/// compared in that field order.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CallExecutionState : IEquatable<CallExecutionState?>, System.Collections.IStructuralEquatable, IComparable<CallExecutionState?>, IComparable, System.Collections.IStructuralComparable
{
  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public global::Microsoft.FSharp.Core.FSharpOption<DateTime> StartTime { get; }
  /// <summary>
  /// An immutable F# list, so sharing it between states cannot let one state alter another.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public global::Microsoft.FSharp.Collections.FSharpList<int> History { get; }
  [CompilationMapping(SourceConstructFlags.Field, 2)]
  public int SessionCount { get; }
  [CompilationMapping(SourceConstructFlags.Field, 3)]
  public int BaseCount { get; }

  [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.CallExecutionState))]
  public CallExecutionState(global::Microsoft.FSharp.Core.FSharpOption<DateTime> startTime, global::Microsoft.FSharp.Collections.FSharpList<int> history, int sessionCount, int baseCount)
  {
    this.StartTime = startTime;
    this.History = history;
    this.SessionCount = sessionCount;
    this.BaseCount = baseCount;
  }

  private int CompareFields(CallExecutionState obj, System.Collections.IComparer comp)
  {
    // StartTime comes first. A None start sorts before any Some start.
    int compareTo = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.StartTime, obj.StartTime);
    if (compareTo != 0)
      return compareTo;
    // F# lists compare element by element: [1;2] < [1;3], and a list that is a prefix of another
    // sorts first, so [1] < [1;2].
    compareTo = this.History.CompareTo(obj.History, comp);
    if (compareTo != 0)
      return compareTo;
    // The counts are compared only when the start times and histories match: SessionCount first,
    // then BaseCount.
    compareTo = this.SessionCount.CompareTo(obj.SessionCount);
    if (compareTo != 0)
      return compareTo;
    return this.BaseCount.CompareTo(obj.BaseCount);
  }

  /// <summary>
  ///   Print the object using `%+A`
  /// </summary>
  public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.CallExecutionState, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.CallExecutionState>("%+A")).Invoke(this);
  public int CompareTo(global::Peltemex.Core.CallExecutionState obj) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : this.CompareFields(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer));
  public int CompareTo(object obj) => this.CompareTo((CallExecutionState?)obj);
  public int CompareTo(object obj, System.Collections.IComparer comp) => this == null ? ((CallExecutionState?)obj == null ? 0 : -1) : ((CallExecutionState?)obj == null ? 1 : this.CompareFields((CallExecutionState)obj, comp));
  /// <summary>
  /// The two counts are added directly as their own hashes. For example, SessionCount 3 and
  /// BaseCount 4 add 7 to the sum, and overflow wraps under unchecked arithmetic.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.StartTime) + this.History.GetHashCode(comp) + this.SessionCount + this.BaseCount;
  public sealed override int GetHashCode() => this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  /// <summary>
  /// The (object) cast selects the list's IStructuralEquatable overload, so the caller's comparer
  /// reaches the list elements. The counts use plain ==.
  /// </summary>
  public bool Equals(global::Peltemex.Core.CallExecutionState? obj, System.Collections.IEqualityComparer comp) => this == null ? obj == null : obj != null && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(comp, this.StartTime, obj.StartTime) && this.History.Equals((object) obj.History, comp) && this.SessionCount == obj.SessionCount && this.BaseCount == obj.BaseCount;
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is global::Peltemex.Core.CallExecutionState x && this.Equals(x, comp);
  /// <summary>
  /// Equivalence-relation equality is applied to both the option and the list, element by element,
  /// and the counts use ==.
  /// </summary>
  public bool Equals(global::Peltemex.Core.CallExecutionState? obj) => this == null ? obj == null : obj != null && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<DateTime>>(this.StartTime, obj.StartTime) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<int>>(this.History, obj.History) && this.SessionCount == obj.SessionCount && this.BaseCount == obj.BaseCount;
  public sealed override bool Equals(object obj) => obj is global::Peltemex.Core.CallExecutionState obj1 && this.Equals(obj1);
}
