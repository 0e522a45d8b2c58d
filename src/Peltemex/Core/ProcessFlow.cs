using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Configuration for cycle time analysis
    /// </summary>
    [Serializable]
    public class CycleAnalysisConfig
    {
        /// <summary>
        /// Method for detecting cycle start/stop
        /// </summary>
        public CycleDetectionMethod CycleDetectionMethod { get; set; }

        /// <summary>
        /// Threshold multiplier for detecting bottlenecks (e.g., 1.3 = 30% longer than average)
        /// </summary>
        public double BottleneckThresholdMultiplier { get; set; }

        /// <summary>
        /// Threshold in milliseconds for detecting unexpected long gaps
        /// </summary>
        public double LongGapThresholdMs { get; set; }

        /// <summary>
        /// Whether to detect parallel execution of tasks
        /// </summary>
        public bool DetectParallelExecution { get; set; }

        /// <summary>
        /// Minimum number of cycles required for statistical analysis
        /// </summary>
        public int MinSampleSize { get; set; }
    }

    /// <summary>
    /// Key Performance Indicators for equipment operation
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct FlowKPI : IEquatable<FlowKPI>, IStructuralEquatable, IComparable<FlowKPI>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Total number of cycles analyzed
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int TotalCycles { get; }

        /// <summary>
        /// Average total cycle time (MT + WT)
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double AverageCycleTime { get; }

        /// <summary>
        /// Average machine time (VALUE 1 - moving time)
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double AverageMT { get; }

        /// <summary>
        /// Average wait time (DOC 1 + gap time during steady state)
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double AverageWT { get; }

        /// <summary>
        /// Equipment utilization rate (MT / CycleTime)
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double UtilizationRate { get; }

        /// <summary>
        /// Throughput in parts per minute
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public double ThroughputPerMinute { get; }

        /// <summary>
        /// Number of detected bottlenecks
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int BottleneckCount { get; }

        /// <summary>
        /// Number of unexpected long gaps
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public int LongGapCount { get; }

        /// <summary>
        /// Stores every figure exactly as given, with no checks. AverageCycleTime is not derived
        /// from AverageMT and AverageWT, and UtilizationRate is not derived from them either, so
        /// the caller must keep them consistent.
        /// </summary>
        public FlowKPI(int totalCycles, double averageCycleTime, double averageMT, double averageWT, double utilizationRate, double throughputPerMinute, int bottleneckCount, int longGapCount)
        {
            TotalCycles = totalCycles;
            AverageCycleTime = averageCycleTime;
            AverageMT = averageMT;
            AverageWT = averageWT;
            UtilizationRate = utilizationRate;
            ThroughputPerMinute = throughputPerMinute;
            BottleneckCount = bottleneckCount;
            LongGapCount = longGapCount;
        }

        public override string ToString()
        {
            // The F# "%+A" structured format prints every property by name, so new properties show
            // up in the output without further changes.
            var format = new PrintfFormat<FSharpFunc<FlowKPI, string>, Unit, string, string, FlowKPI>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
        }

        /// <summary>
        /// Returns only -1, 0 or 1 and never subtracts, so extreme values cannot overflow. For
        /// example, int.MinValue against 1 gives -1, where x - y would wrap to a positive number.
        /// </summary>
        private static int CompareInt(int x, int y)
        {
            return (x > y ? 1 : 0) - (x < y ? 1 : 0);
        }

        /// <summary>
        /// All three comparisons are false only when x or y is NaN. Only that case reaches comp, so
        /// the ordering of NaN is whatever comp decides.
        /// </summary>
        private static int CompareDouble(double x, double y, IComparer comp)
        {
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Orders fields lexicographically in declaration order: TotalCycles first and LongGapCount
        /// last. The first difference decides the result, so reordering these steps changes how
        /// sorted KPIs come out.
        /// </summary>
        private int CompareWith(FlowKPI other, IComparer comp)
        {
            int result = CompareInt(TotalCycles, other.TotalCycles);
            if (result != 0) return result;
            result = CompareDouble(AverageCycleTime, other.AverageCycleTime, comp);
            if (result != 0) return result;
            result = CompareDouble(AverageMT, other.AverageMT, comp);
            if (result != 0) return result;
            result = CompareDouble(AverageWT, other.AverageWT, comp);
            if (result != 0) return result;
            result = CompareDouble(UtilizationRate, other.UtilizationRate, comp);
            if (result != 0) return result;
            result = CompareDouble(ThroughputPerMinute, other.ThroughputPerMinute, comp);
            if (result != 0) return result;
            result = CompareInt(BottleneckCount, other.BottleneckCount);
            if (result != 0) return result;
            return CompareInt(LongGapCount, other.LongGapCount);
        }

        public int CompareTo(FlowKPI obj)
        {
            return CompareWith(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Unboxing throws InvalidCastException for a non-FlowKPI argument and
        /// NullReferenceException for null. It never returns a value for either.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((FlowKPI)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareWith((FlowKPI)obj, comp);
        }

        private static int CombineHash(int hash, int value)
        {
            // Relies on unchecked integer overflow to wrap. Under checked arithmetic, large hashes
            // would throw here. The right shift is arithmetic, so a negative hash keeps its sign
            // bit.
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Fields are folded in reverse declaration order. Because each step shifts the running
        /// hash, changing the order changes every hash value. Equal KPIs still hash equally as long
        /// as all eight fields stay included.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = CombineHash(hash, LongGapCount);
            hash = CombineHash(hash, BottleneckCount);
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ThroughputPerMinute));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, UtilizationRate));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AverageWT));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AverageMT));
            hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, AverageCycleTime));
            hash = CombineHash(hash, TotalCycles);
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain ==, so a NaN in any double field makes a KPI unequal even to itself.
        /// Equals(FlowKPI) instead treats NaN as equal to NaN.
        /// </summary>
        public bool Equals(FlowKPI obj, IEqualityComparer comp)
        {
            return TotalCycles == obj.TotalCycles
                && AverageCycleTime == obj.AverageCycleTime
                && AverageMT == obj.AverageMT
                && AverageWT == obj.AverageWT
                && UtilizationRate == obj.UtilizationRate
                && ThroughputPerMinute == obj.ThroughputPerMinute
                && BottleneckCount == obj.BottleneckCount
                && LongGapCount == obj.LongGapCount;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null and for any boxed value that is not a FlowKPI, rather than
            // throwing.
            if (obj is FlowKPI other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        private static bool DoubleEquals(double x, double y)
        {
            // NaN != NaN under ==, so without the IsNaN check a KPI holding NaN would not equal
            // itself and could never be found again as a dictionary key. -0.0 and 0.0 still count
            // as equal.
            return x == y || (double.IsNaN(x) && double.IsNaN(y));
        }

        public bool Equals(FlowKPI obj)
        {
            return TotalCycles == obj.TotalCycles
                && DoubleEquals(AverageCycleTime, obj.AverageCycleTime)
                && DoubleEquals(AverageMT, obj.AverageMT)
                && DoubleEquals(AverageWT, obj.AverageWT)
                && DoubleEquals(UtilizationRate, obj.UtilizationRate)
                && DoubleEquals(ThroughputPerMinute, obj.ThroughputPerMinute)
                && BottleneckCount == obj.BottleneckCount
                && LongGapCount == obj.LongGapCount;
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or other types. Otherwise it uses the NaN-aware equality
            // above, so object.Equals agrees with Equals(FlowKPI).
            if (obj is FlowKPI other)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Represents audit information for a record change
    /// </summary>
    [Serializable]
    public class AuditRecord
    {
        /// <summary>
        /// Unique identifier for the audit entry
        /// </summary>
        public Guid RecordId { get; set; }

        /// <summary>
        /// The timestamp when the change occurred
        /// </summary>
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// User who made the change
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Type of change (Insert, Update, Delete)
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// The record that was modified
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Previous value (if applicable)
        /// </summary>
        public FSharpOption<string> OldValue { get; set; }

        /// <summary>
        /// New value (if applicable)
        /// </summary>
        public FSharpOption<string> NewValue { get; set; }

        /// <summary>
        /// Reason for the change (for validation-based changes)
        /// </summary>
        public FSharpOption<string> Reason { get; set; }

        /// <summary>
        /// Electronic signature of the person who made the change
        /// </summary>
        public FSharpOption<string> ElectronicSignature { get; set; }
    }

    /// <summary>
    /// Configuration for error log tags in the equipment control system
    /// </summary>
    [Serializable]
    public class ErrorLogTagSpec
    {
        /// <summary>
        /// Name of the tag
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// PLC address for the tag
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Error code associated with this tag
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Severity level (Critical, High, Medium, Low)
        /// </summary>
        public string Severity { get; set; }

        /// <summary>
        /// Data type of the tag
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// Whether this tag should be automatically logged to file
        /// </summary>
        public bool AutoLogToFile { get; set; }

        /// <summary>
        /// Whether this tag should be automatically logged to database
        /// </summary>
        public bool AutoLogToDatabase { get; set; }

        /// <summary>
        /// Whether to track linked lot information
        /// </summary>
        public bool LinkedLotTracking { get; set; }

        /// <summary>
        /// Whether to enable cryptographic hash chain for audit trail
        /// </summary>
        public bool EnableHashChain { get; set; }

        /// <summary>
        /// Human-readable description of the tag
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// Represents lifecycle tracking information for an equipment component
    /// </summary>
    [Serializable]
    public class LifecycleTracking
    {
        /// <summary>
        /// Type of lifecycle indicator being tracked
        /// </summary>
        public LifecycleIndicator PrimaryIndicator { get; set; }

        /// <summary>
        /// Current value of the primary indicator
        /// </summary>
        public double CurrentValue { get; set; }

        /// <summary>
        /// Maximum allowed value for the primary indicator
        /// </summary>
        public double MaxValue { get; set; }

        /// <summary>
        /// Percentage of life remaining
        /// </summary>
        public double RemainingPercentage { get; set; }

        /// <summary>
        /// Estimated end of life date/time based on current trends
        /// </summary>
        public FSharpOption<DateTime> EstimatedEOL { get; set; }

        /// <summary>
        /// Current health status
        /// </summary>
        public EquipmentHealth HealthStatus { get; set; }
    }
}
