/*
 * Holds one resource's bottleneck analysis as an immutable value: load, capacity, severity,
 * throughput impact, TOC step and recommended actions, all set once by the constructor. It
 * implements structural ordering, equality and hashing by hand. Ordering walks the thirteen fields
 * in declaration order and returns the first nonzero result. Equality requires all thirteen fields
 * to match. Hashing folds the same fields in reverse order through one mixing step. The
 * parameterless overloads pass F# generic comparers to the overloads that take an IComparer or
 * IEqualityComparer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Análise de gargalo para um recurso específico
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct SimConstraintAnalysis : IEquatable<SimConstraintAnalysis>, IStructuralEquatable, IComparable<SimConstraintAnalysis>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Added at every CombineHash step, so even an all-zero set of field hashes gives a nonzero
        /// result.
        /// </summary>
        private const int HashSeed = -1640531527;

        /// <summary>
        /// The index in each CompilationMapping attribute is the field's position in the record,
        /// and CompareTo and Equals visit the fields in that same order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ConstraintId { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTime AnalysisDate { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ResourceName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ConstraintType ConstraintType { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double CurrentLoad { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public double MaxCapacity { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double RemainingCapacity { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public bool IsConstraining { get; }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public BottleneckSeverity Severity { get; }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double ImpactOnThroughput { get; }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public double EstimatedGainIfResolved { get; }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public TocStep CurrentTocStep { get; }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string[] RecommendedActions { get; }

        /// <summary>
        /// Stores every argument as given without validation. Nothing checks that RemainingCapacity
        /// equals MaxCapacity minus CurrentLoad. The RecommendedActions array is kept by reference,
        /// so later changes to it show through this value.
        /// </summary>
        public SimConstraintAnalysis(Guid constraintId, DateTime analysisDate, string resourceName, ConstraintType constraintType, double currentLoad, double maxCapacity, double remainingCapacity, bool isConstraining, BottleneckSeverity severity, double impactOnThroughput, double estimatedGainIfResolved, TocStep currentTocStep, string[] recommendedActions)
        {
            ConstraintId = constraintId;
            AnalysisDate = analysisDate;
            ResourceName = resourceName;
            ConstraintType = constraintType;
            CurrentLoad = currentLoad;
            MaxCapacity = maxCapacity;
            RemainingCapacity = remainingCapacity;
            IsConstraining = isConstraining;
            Severity = severity;
            ImpactOnThroughput = impactOnThroughput;
            EstimatedGainIfResolved = estimatedGainIfResolved;
            CurrentTocStep = currentTocStep;
            RecommendedActions = recommendedActions;
        }

        /// <summary>
        /// The %+A format prints the record with its field names through F# structural formatting.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<SimConstraintAnalysis, string>, Unit, string, string, SimConstraintAnalysis>("%+A"))
                .Invoke(this);
        }

        public int CompareTo(SimConstraintAnalysis obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException when obj is another type, and NullReferenceException
            // when obj is null, because null cannot be unboxed to a struct.
            return CompareTo((SimConstraintAnalysis)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((SimConstraintAnalysis)obj, comp);
        }

        /// <summary>
        /// Compares lexicographically. For example, two analyses with the same ConstraintId and
        /// AnalysisDate but ResourceName "A" and "B" return a negative value at the ResourceName
        /// step, and no later field is examined.
        /// </summary>
        private int CompareTo(SimConstraintAnalysis other, IComparer comp)
        {
            int result = comp.Compare(ConstraintId, other.ConstraintId);
            if (result != 0) return result;

            result = DateTime.Compare(AnalysisDate, other.AnalysisDate);
            if (result != 0) return result;

            // Ordinal comparison ignores culture, so ordering depends only on character codes.
            result = string.CompareOrdinal(ResourceName, other.ResourceName);
            if (result != 0) return result;

            result = comp.Compare(ConstraintType, other.ConstraintType);
            if (result != 0) return result;

            result = CompareDouble(CurrentLoad, other.CurrentLoad, comp);
            if (result != 0) return result;

            result = CompareDouble(MaxCapacity, other.MaxCapacity, comp);
            if (result != 0) return result;

            result = CompareDouble(RemainingCapacity, other.RemainingCapacity, comp);
            if (result != 0) return result;

            // Treats false as less than true: false against true gives 0 - 1 = -1.
            result = (IsConstraining ? 1 : 0) - (other.IsConstraining ? 1 : 0);
            if (result != 0) return result;

            result = comp.Compare(Severity, other.Severity);
            if (result != 0) return result;

            result = CompareDouble(ImpactOnThroughput, other.ImpactOnThroughput, comp);
            if (result != 0) return result;

            result = CompareDouble(EstimatedGainIfResolved, other.EstimatedGainIfResolved, comp);
            if (result != 0) return result;

            result = comp.Compare(CurrentTocStep, other.CurrentTocStep);
            if (result != 0) return result;

            // The arrays are compared through comp only when every earlier field is equal.
            return comp.Compare(RecommendedActions, other.RecommendedActions);
        }

        /// <summary>
        /// The three direct tests cover every pair of numbers that are not NaN. If either side is
        /// NaN, all three tests are false, so a comparison such as 0.5 against NaN is decided by
        /// comp.
        /// </summary>
        private static int CompareDouble(double left, double right, IComparer comp)
        {
            if (left < right) return -1;
            if (left > right) return 1;
            if (left == right) return 0;
            return comp.Compare(left, right);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // A null array contributes 0 instead of calling comp.
            hash = CombineHash(hash, RecommendedActions == null ? 0 : comp.GetHashCode(RecommendedActions));
            hash = CombineHash(hash, comp.GetHashCode(CurrentTocStep));
            hash = CombineHash(hash, comp.GetHashCode(EstimatedGainIfResolved));
            hash = CombineHash(hash, comp.GetHashCode(ImpactOnThroughput));
            hash = CombineHash(hash, comp.GetHashCode(Severity));
            hash = CombineHash(hash, IsConstraining ? 1 : 0);
            hash = CombineHash(hash, comp.GetHashCode(RemainingCapacity));
            hash = CombineHash(hash, comp.GetHashCode(MaxCapacity));
            hash = CombineHash(hash, comp.GetHashCode(CurrentLoad));
            hash = CombineHash(hash, comp.GetHashCode(ConstraintType));
            // Uses the string's own hash rather than comp, and a null name contributes 0.
            hash = CombineHash(hash, ResourceName == null ? 0 : ResourceName.GetHashCode());
            hash = CombineHash(hash, comp.GetHashCode(AnalysisDate));
            hash = CombineHash(hash, comp.GetHashCode(ConstraintId));
            return hash;
        }

        private static int CombineHash(int hash, int value)
        {
            // Shifts the previous hash left by 6 and arithmetically right by 2, then adds both
            // with the new value and the seed. Starting from hash 0 with value 0, the result is
            // exactly HashSeed.
            return HashSeed + (value + ((hash << 6) + (hash >> 2)));
        }

        public override int GetHashCode()
        {
            // Uses the same generic equality comparer as the object-based overloads, so equal
            // values hash alike under those overloads.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SimConstraintAnalysis obj, IEqualityComparer comp)
        {
            // The doubles are compared with ==, so a NaN field never equals NaN here.
            // Equals(SimConstraintAnalysis) uses double.Equals instead, which treats NaN as equal
            // to NaN.
            return comp.Equals(ConstraintId, obj.ConstraintId)
                && DateTime.Equals(AnalysisDate, obj.AnalysisDate)
                && string.Equals(ResourceName, obj.ResourceName)
                && comp.Equals(ConstraintType, obj.ConstraintType)
                && CurrentLoad == obj.CurrentLoad
                && MaxCapacity == obj.MaxCapacity
                && RemainingCapacity == obj.RemainingCapacity
                && IsConstraining == obj.IsConstraining
                && comp.Equals(Severity, obj.Severity)
                && ImpactOnThroughput == obj.ImpactOnThroughput
                && EstimatedGainIfResolved == obj.EstimatedGainIfResolved
                && comp.Equals(CurrentTocStep, obj.CurrentTocStep)
                && comp.Equals(RecommendedActions, obj.RecommendedActions);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null and for any object that is not a SimConstraintAnalysis.
            return obj is SimConstraintAnalysis other && Equals(other, comp);
        }

        public bool Equals(SimConstraintAnalysis obj)
        {
            // RecommendedActions is compared element by element, so two separate arrays holding
            // the same strings in the same order count as equal.
            return ConstraintId.Equals(obj.ConstraintId)
                && DateTime.Equals(AnalysisDate, obj.AnalysisDate)
                && string.Equals(ResourceName, obj.ResourceName)
                && ConstraintType.Equals(obj.ConstraintType)
                && CurrentLoad.Equals(obj.CurrentLoad)
                && MaxCapacity.Equals(obj.MaxCapacity)
                && RemainingCapacity.Equals(obj.RemainingCapacity)
                && IsConstraining == obj.IsConstraining
                && Severity.Equals(obj.Severity)
                && ImpactOnThroughput.Equals(obj.ImpactOnThroughput)
                && EstimatedGainIfResolved.Equals(obj.EstimatedGainIfResolved)
                && CurrentTocStep.Equals(obj.CurrentTocStep)
                && StructuralComparisons.StructuralEqualityComparer.Equals(RecommendedActions, obj.RecommendedActions);
        }

        public override bool Equals(object obj)
        {
            // Unboxes obj, then reuses the typed overload so that both equality paths agree.
            return obj is SimConstraintAnalysis other && Equals(other);
        }
    }
}
