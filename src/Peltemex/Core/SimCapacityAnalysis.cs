/*
 * Holds one capacity analysis result as an immutable value: an id and date, four capacity figures,
 * three utilization ratios, a gap, two string lists, and a horizon and strategy. The constructor
 * fills every property once. Ordering, hashing and equality walk the fields in a fixed order and
 * delegate to F# structural helpers, so two values with matching fields compare and hash alike.
 * ToString renders the whole record with F# structured formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// A value type whose get-only properties are set only by the constructor; the two string
    /// arrays are stored by reference, so a caller who later mutates an array also changes this
    /// value's equality, ordering and hash.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct SimCapacityAnalysis : IEquatable<SimCapacityAnalysis>, IStructuralEquatable, IComparable<SimCapacityAnalysis>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Assigns each argument straight to its property with no validation, so NaN capacities,
        /// null arrays or negative gaps are kept exactly as passed.
        /// </summary>
        public SimCapacityAnalysis(Guid analysisId, DateTime analysisDate, double designCapacity, double effectiveCapacity, double actualCapacity, double plannedCapacity, double designUtilization, double effectiveUtilization, double capacityUtilization, double capacityGap, string[] bottlenecks, string[] recommendedActions, CapacityHorizon capacityHorizon, CapacityStrategy capacityStrategy)
        {
            AnalysisId = analysisId;
            AnalysisDate = analysisDate;
            DesignCapacity = designCapacity;
            EffectiveCapacity = effectiveCapacity;
            ActualCapacity = actualCapacity;
            PlannedCapacity = plannedCapacity;
            DesignUtilization = designUtilization;
            EffectiveUtilization = effectiveUtilization;
            CapacityUtilization = capacityUtilization;
            CapacityGap = capacityGap;
            Bottlenecks = bottlenecks;
            RecommendedActions = recommendedActions;
            CapacityHorizon = capacityHorizon;
            CapacityStrategy = capacityStrategy;
        }

        /// <summary>
        /// The index in each mapping attribute gives the field's declaration position, and
        /// CompareWith and both Equals overloads walk the fields in that same order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid AnalysisId { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTime AnalysisDate { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double DesignCapacity { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double EffectiveCapacity { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double ActualCapacity { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public double PlannedCapacity { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double DesignUtilization { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public double EffectiveUtilization { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public double CapacityUtilization { get; }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double CapacityGap { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public string[] Bottlenecks { get; }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string[] RecommendedActions { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public CapacityHorizon CapacityHorizon { get; }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public CapacityStrategy CapacityStrategy { get; }

        /// <summary>
        /// "%+A" prints every field, including the array contents, through F# structured
        /// formatting; the format object is rebuilt on each call.
        /// </summary>
        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<SimCapacityAnalysis, string>, Unit, string, string, SimCapacityAnalysis>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SimCapacityAnalysis, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Uses the F# generic comparer, so nested values compare by structure rather than by
        /// reference.
        /// </summary>
        public int CompareTo(SimCapacityAnalysis obj)
        {
            return CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// The unboxing cast throws InvalidCastException for another type, and
        /// NullReferenceException when obj is null.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SimCapacityAnalysis)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareWith((SimCapacityAnalysis)obj, comp);
        }

        /// <summary>
        /// Lexicographic: fields are compared in declaration order and the first nonzero result
        /// wins. For two values with the same AnalysisId whose dates differ, the date result is
        /// returned and no capacity field is examined.
        /// </summary>
        private int CompareWith(SimCapacityAnalysis other, IComparer comp)
        {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, AnalysisId, other.AnalysisId);
            if (result != 0) return result;

            // DateTime.Compare orders by ticks alone, so two dates with equal ticks but different
            // Kind count as equal here.
            result = DateTime.Compare(AnalysisDate, other.AnalysisDate);
            if (result != 0) return result;

            result = CompareDouble(DesignCapacity, other.DesignCapacity, comp);
            if (result != 0) return result;

            result = CompareDouble(EffectiveCapacity, other.EffectiveCapacity, comp);
            if (result != 0) return result;

            result = CompareDouble(ActualCapacity, other.ActualCapacity, comp);
            if (result != 0) return result;

            result = CompareDouble(PlannedCapacity, other.PlannedCapacity, comp);
            if (result != 0) return result;

            result = CompareDouble(DesignUtilization, other.DesignUtilization, comp);
            if (result != 0) return result;

            result = CompareDouble(EffectiveUtilization, other.EffectiveUtilization, comp);
            if (result != 0) return result;

            result = CompareDouble(CapacityUtilization, other.CapacityUtilization, comp);
            if (result != 0) return result;

            result = CompareDouble(CapacityGap, other.CapacityGap, comp);
            if (result != 0) return result;

            // The arrays are compared structurally through the given comparer rather than by
            // reference.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, Bottlenecks, other.Bottlenecks);
            if (result != 0) return result;

            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, RecommendedActions, other.RecommendedActions);
            if (result != 0) return result;

            result = CapacityHorizon.CompareTo(other.CapacityHorizon, comp);
            if (result != 0) return result;

            return CapacityStrategy.CompareTo(other.CapacityStrategy, comp);
        }

        /// <summary>
        /// The three direct tests settle every case where both values are ordinary numbers, e.g.
        /// 2.0 vs 3.0 gives -1. Control reaches the final call only when x or y is NaN, and then
        /// the supplied comparer decides the result.
        /// </summary>
        private static int CompareDouble(double x, double y, IComparer comp)
        {
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }

        /// <summary>
        /// Folds the field hashes in reverse declaration order, strategy first and id last, each
        /// passed through Combine, using the same comparer for the nested and array hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = Combine(hash, CapacityStrategy.GetHashCode(comp));
            hash = Combine(hash, CapacityHorizon.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, RecommendedActions));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, Bottlenecks));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, CapacityGap));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, CapacityUtilization));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, EffectiveUtilization));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, DesignUtilization));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, PlannedCapacity));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ActualCapacity));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, EffectiveCapacity));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, DesignCapacity));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, AnalysisDate));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, AnalysisId));
            return hash;
        }

        /// <summary>
        /// Shifts and adds the running hash into the new value, then adds a fixed constant; the int
        /// arithmetic wraps on overflow. Example: Combine(0, 5) = -1640531527 + (5 + 0) =
        /// -1640531522.
        /// </summary>
        private static int Combine(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Delegates to the comparer overload with the F# generic equality comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Stops at the first mismatching field. Doubles are compared with ==, so a NaN in any
        /// field makes this overload return false even against an identical copy, unlike
        /// Equals(SimCapacityAnalysis).
        /// </summary>
        public bool Equals(SimCapacityAnalysis obj, IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, AnalysisId, obj.AnalysisId)
                && DateTime.Equals(AnalysisDate, obj.AnalysisDate)
                && DesignCapacity == obj.DesignCapacity
                && EffectiveCapacity == obj.EffectiveCapacity
                && ActualCapacity == obj.ActualCapacity
                && PlannedCapacity == obj.PlannedCapacity
                && DesignUtilization == obj.DesignUtilization
                && EffectiveUtilization == obj.EffectiveUtilization
                && CapacityUtilization == obj.CapacityUtilization
                && CapacityGap == obj.CapacityGap
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, Bottlenecks, obj.Bottlenecks)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, RecommendedActions, obj.RecommendedActions)
                && CapacityHorizon.Equals(obj.CapacityHorizon, comp)
                && CapacityStrategy.Equals(obj.CapacityStrategy, comp);
        }

        /// <summary>
        /// Returns false for null or any object that is not a boxed SimCapacityAnalysis, before any
        /// field is read.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is SimCapacityAnalysis other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Same field order as the comparer overload, but doubles go through DoubleEquals and the
        /// id and arrays through F# equivalence-relation equality, so a value with NaN fields still
        /// equals its own copy.
        /// </summary>
        public bool Equals(SimCapacityAnalysis obj)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(AnalysisId, obj.AnalysisId)
                && DateTime.Equals(AnalysisDate, obj.AnalysisDate)
                && DoubleEquals(DesignCapacity, obj.DesignCapacity)
                && DoubleEquals(EffectiveCapacity, obj.EffectiveCapacity)
                && DoubleEquals(ActualCapacity, obj.ActualCapacity)
                && DoubleEquals(PlannedCapacity, obj.PlannedCapacity)
                && DoubleEquals(DesignUtilization, obj.DesignUtilization)
                && DoubleEquals(EffectiveUtilization, obj.EffectiveUtilization)
                && DoubleEquals(CapacityUtilization, obj.CapacityUtilization)
                && DoubleEquals(CapacityGap, obj.CapacityGap)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(Bottlenecks, obj.Bottlenecks)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(RecommendedActions, obj.RecommendedActions)
                && CapacityHorizon.Equals(obj.CapacityHorizon)
                && CapacityStrategy.Equals(obj.CapacityStrategy);
        }

        /// <summary>
        /// Two NaNs count as equal, so NaN with NaN gives true; 0.0 and -0.0 also give true because
        /// == treats them as equal.
        /// </summary>
        private static bool DoubleEquals(double x, double y)
        {
            if (x == y) return true;
            return double.IsNaN(x) && double.IsNaN(y);
        }

        /// <summary>
        /// Unboxes and defers to the typed Equals, so NaN fields match here as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SimCapacityAnalysis other)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
