using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    // ---------------------------------------------------------------------------
    // Simulation-specific properties
    //
    // 1. SimulationWorkProperties — Runtime state during simulation.
    //    Tracks cycle times, utilization, throughput, OEE, TOC constraints
    //    and buffer levels.
    //
    // 2. SimulationCallProperties — Call configuration for inter-node
    //    communication in simulated orchestrations.
    //
    // Both extend their corresponding Common* base classes with additive-only
    // fields.
    // ---------------------------------------------------------------------------

    [Serializable]
    public class SimulationWorkProperties : CommonWorkProperties<SimulationWorkProperties>
    {
        /// <summary>
        /// Each field backs exactly one public property of the same name, and the setters have no
        /// checks. Range, ordering and consistency rules, such as min not exceeding max, are
        /// therefore kept by whichever code writes these values, not by this class.
        /// </summary>
        internal double designCycleTime;
        internal double actualCycleTime;
        internal double minCycleTime;
        internal double maxCycleTime;
        /// <summary>
        /// The running sum and sum of squares together with CycleCount allow the mean and variance
        /// without storing every sample. For example, cycles of 10 s and 14 s give sum 24, squares
        /// 296 and count 2, so the mean is 12 and the population variance is 296/2 − 12² = 4.
        /// </summary>
        internal double cycleTimeSum;
        internal double cycleTimeSumOfSquares;
        /// <summary>
        /// The stored deviation is never derived here from the sum, squares and count, so it stays
        /// at whatever was last assigned until the writing code updates it.
        /// </summary>
        internal double cycleTimeStdDev;
        /// <summary>
        /// A count of zero leaves the mean and deviation undefined, so readers dividing by it must
        /// check for zero first.
        /// </summary>
        internal int cycleCount;
        internal bool isBottleneck;
        internal string bottleneckSeverity;
        internal double utilizationRate;
        internal double processingTimePerUnit;
        internal double setupTime;
        internal double teardownTime;
        internal int batchSize;
        internal int maxParallelExecutions;
        internal int totalUnitsProcessed;
        /// <summary>
        /// Optional figures use FSharpOption, where None is represented by null in C#. A
        /// default-constructed instance therefore reads these fields as null, and callers must test
        /// for that before reading Value.
        /// </summary>
        internal FSharpOption<double> throughputPerHour;
        internal FSharpOption<double> throughputPerDay;
        /// <summary>
        /// TimeSpan fields default to TimeSpan.Zero. A ratio built from them, such as used time
        /// over available time, needs a zero check on the denominator.
        /// </summary>
        internal TimeSpan availableTime;
        internal TimeSpan usedTime;
        internal TimeSpan productionTime;
        internal TimeSpan changeoverTime;
        internal TimeSpan idleTime;
        internal TimeSpan downTime;
        internal TimeSpan plannedOperatingTime;
        internal TimeSpan actualOperatingTime;
        internal int plannedProductionQty;
        internal int actualProductionQty;
        internal int goodProductQty;
        internal int defectQty;
        internal FSharpOption<double> availability;
        internal FSharpOption<double> performance;
        internal FSharpOption<double> quality;
        /// <summary>
        /// OEE is conventionally availability × performance × quality. For example, 0.9 × 0.8 ×
        /// 0.95 = 0.684. None of the four values is computed or kept in step here, so each one is
        /// set independently.
        /// </summary>
        internal FSharpOption<double> oee;
        internal FSharpOption<string> constraintType;
        internal bool isConstraining;
        internal string currentTocStep;
        internal bool isDrum;
        internal bool hasBuffer;
        /// <summary>
        /// BufferSize and CurrentBufferLevel are doubles even though they are described in units,
        /// so fractional levels are representable. Nothing ties CurrentBufferLevel to BufferSize or
        /// to HasBuffer.
        /// </summary>
        internal double bufferSize;
        internal double currentBufferLevel;

        // -----------------------------------------------------------------------
        // Cycle Timing
        // -----------------------------------------------------------------------

        /// Designed (ideal) cycle time in seconds — the target cycle time.
        public double DesignCycleTime
        {
            get { return designCycleTime; }
            set { designCycleTime = value; }
        }

        /// Actual measured cycle time in seconds.
        public double ActualCycleTime
        {
            get { return actualCycleTime; }
            set { actualCycleTime = value; }
        }

        /// Minimum observed cycle time across all executions.
        public double MinCycleTime
        {
            get { return minCycleTime; }
            set { minCycleTime = value; }
        }

        /// Maximum observed cycle time across all executions.
        public double MaxCycleTime
        {
            get { return maxCycleTime; }
            set { maxCycleTime = value; }
        }

        /// Sum of all cycle times for computing mean and standard deviation.
        public double CycleTimeSum
        {
            get { return cycleTimeSum; }
            set { cycleTimeSum = value; }
        }

        /// Sum of squares of cycle times.
        public double CycleTimeSumOfSquares
        {
            get { return cycleTimeSumOfSquares; }
            set { cycleTimeSumOfSquares = value; }
        }

        /// Accumulated standard deviation of cycle times.
        public double CycleTimeStdDev
        {
            get { return cycleTimeStdDev; }
            set { cycleTimeStdDev = value; }
        }

        /// Number of completed cycles.
        public int CycleCount
        {
            get { return cycleCount; }
            set { cycleCount = value; }
        }

        // -----------------------------------------------------------------------
        // TOC Bottleneck Analysis
        // -----------------------------------------------------------------------

        /// Whether this node is the system bottleneck (TOC Drum).
        public bool IsBottleneck
        {
            // The bottleneck, drum and constraining flags are stored separately, and no code here
            // keeps them consistent with one another.
            get { return isBottleneck; }
            set { isBottleneck = value; }
        }

        /// Bottleneck severity classification.
        public string BottleneckSeverity
        {
            // The severity and TOC step are free-form strings defaulting to null, with no set of
            // allowed values enforced.
            get { return bottleneckSeverity; }
            set { bottleneckSeverity = value; }
        }

        /// Resource utilization rate.
        public double UtilizationRate
        {
            get { return utilizationRate; }
            set { utilizationRate = value; }
        }

        // -----------------------------------------------------------------------
        // Throughput
        // -----------------------------------------------------------------------

        /// Actual processing time per unit in seconds.
        public double ProcessingTimePerUnit
        {
            get { return processingTimePerUnit; }
            set { processingTimePerUnit = value; }
        }

        /// Change-over / startup time in seconds.
        public double SetupTime
        {
            get { return setupTime; }
            set { setupTime = value; }
        }

        /// End-of-processing time in seconds.
        public double TeardownTime
        {
            get { return teardownTime; }
            set { teardownTime = value; }
        }

        /// Number of units processed in a single cycle.
        public int BatchSize
        {
            // BatchSize and MaxParallelExecutions default to zero, so any per-unit rate divided by
            // either must guard against zero.
            get { return batchSize; }
            set { batchSize = value; }
        }

        /// Maximum number of units processed in parallel (batching capacity).
        public int MaxParallelExecutions
        {
            get { return maxParallelExecutions; }
            set { maxParallelExecutions = value; }
        }

        /// Cumulative total of units processed since simulation start.
        public int TotalUnitsProcessed
        {
            // The total is an int, so it wraps past int.MaxValue in an unchecked context.
            get { return totalUnitsProcessed; }
            set { totalUnitsProcessed = value; }
        }

        // -----------------------------------------------------------------------
        // Additional throughput metrics
        // -----------------------------------------------------------------------

        /// Throughput rate in units per hour (optional).
        public FSharpOption<double> ThroughputPerHour
        {
            get { return throughputPerHour; }
            set { throughputPerHour = value; }
        }

        /// Throughput rate in units per day (optional).
        public FSharpOption<double> ThroughputPerDay
        {
            get { return throughputPerDay; }
            set { throughputPerDay = value; }
        }

        // -----------------------------------------------------------------------
        // Equipment utilization and OEE tracking
        // -----------------------------------------------------------------------

        /// Total available/scheduled operating time.
        public TimeSpan AvailableTime
        {
            get { return availableTime; }
            set { availableTime = value; }
        }

        /// Time actually used for production.
        public TimeSpan UsedTime
        {
            get { return usedTime; }
            set { usedTime = value; }
        }

        /// Net production time after accounting for changeovers.
        public TimeSpan ProductionTime
        {
            get { return productionTime; }
            set { productionTime = value; }
        }

        /// Time spent on equipment changeovers and setup.
        public TimeSpan ChangeoverTime
        {
            get { return changeoverTime; }
            set { changeoverTime = value; }
        }

        /// Time equipment is idle (waiting for work).
        public TimeSpan IdleTime
        {
            get { return idleTime; }
            set { idleTime = value; }
        }

        /// Time lost to downtime (maintenance, breakdowns, etc.).
        public TimeSpan DownTime
        {
            get { return downTime; }
            set { downTime = value; }
        }

        /// Planned operating time after accounting for maintenance/breaks.
        public TimeSpan PlannedOperatingTime
        {
            get { return plannedOperatingTime; }
            set { plannedOperatingTime = value; }
        }

        /// Actual operating time worked.
        public TimeSpan ActualOperatingTime
        {
            get { return actualOperatingTime; }
            set { actualOperatingTime = value; }
        }

        /// Planned production quantity.
        public int PlannedProductionQty
        {
            get { return plannedProductionQty; }
            set { plannedProductionQty = value; }
        }

        /// Actual total production quantity.
        public int ActualProductionQty
        {
            get { return actualProductionQty; }
            set { actualProductionQty = value; }
        }

        /// Number of good/defect-free products.
        public int GoodProductQty
        {
            get { return goodProductQty; }
            set { goodProductQty = value; }
        }

        /// Number of defective products/rework.
        public int DefectQty
        {
            // GoodProductQty and DefectQty are not checked against ActualProductionQty. A quality
            // ratio such as good over actual needs its own zero check.
            get { return defectQty; }
            set { defectQty = value; }
        }

        /// Overall Equipment Effectiveness - Availability component.
        public FSharpOption<double> Availability
        {
            get { return availability; }
            set { availability = value; }
        }

        /// Overall Equipment Effectiveness - Performance component.
        public FSharpOption<double> Performance
        {
            get { return performance; }
            set { performance = value; }
        }

        /// Overall Equipment Effectiveness - Quality component.
        public FSharpOption<double> Quality
        {
            get { return quality; }
            set { quality = value; }
        }

        /// Overall Equipment Effectiveness - Final OEE metric.
        public FSharpOption<double> OEE
        {
            get { return oee; }
            set { oee = value; }
        }

        // -----------------------------------------------------------------------
        // TOC Constraint Detection
        // -----------------------------------------------------------------------

        /// Type of resource constraint (optional).
        public FSharpOption<string> ConstraintType
        {
            get { return constraintType; }
            set { constraintType = value; }
        }

        /// Whether this resource is currently constraining (bottleneck) the system.
        public bool IsConstraining
        {
            get { return isConstraining; }
            set { isConstraining = value; }
        }

        /// Current step in the TOC continuous improvement cycle.
        public string CurrentTocStep
        {
            get { return currentTocStep; }
            set { currentTocStep = value; }
        }

        /// Is this node the system Drum (the bottleneck that controls throughput)?
        public bool IsDrum
        {
            get { return isDrum; }
            set { isDrum = value; }
        }

        /// Does this node have upstream inventory protection (TOC Buffer)?
        public bool HasBuffer
        {
            get { return hasBuffer; }
            set { hasBuffer = value; }
        }

        /// Buffer size in units (inventory protection level).
        public double BufferSize
        {
            get { return bufferSize; }
            set { bufferSize = value; }
        }

        /// Current buffer level in units.
        public double CurrentBufferLevel
        {
            get { return currentBufferLevel; }
            set { currentBufferLevel = value; }
        }
    }

    /// <summary>
    /// The Serializable attribute affects only formatters that honour it. System.Text.Json
    /// serializes public properties instead, so these internal fields are reached through the
    /// property pairs below.
    /// </summary>
    [Serializable]
    public class SimulationCallProperties : CommonCallProperties<SimulationCallProperties>
    {
        /// <summary>
        /// The FSharpOption fields here follow the same rule as in the work class: None is null
        /// when seen from C#.
        /// </summary>
        internal CallType callType;
        /// <summary>
        /// SensorDelay is an int option with no unit shown, unlike ApiLatencyMs, whose unit is
        /// named.
        /// </summary>
        internal FSharpOption<int> sensorDelay;
        internal double standardExecutionTime;
        internal FSharpOption<double> actualExecutionTime;
        internal double minExecutionTime;
        internal double maxExecutionTime;
        /// <summary>
        /// The mock response, status code and latency are plain values that are always present.
        /// Whether they are used depends on SimulateApiCall being read by other code.
        /// </summary>
        internal bool simulateApiCall;
        internal string mockApiResponse;
        internal int apiResponseCode;
        internal int apiLatencyMs;

        // -----------------------------------------------------------------------
        // Inter-Node Communication Configuration
        // -----------------------------------------------------------------------

        /// Call type for inter-node communication in simulated orchestrations.
        public CallType CallType
        {
            get { return callType; }
            set { callType = value; }
        }

        // -----------------------------------------------------------------------
        // Simulation Timing
        // -----------------------------------------------------------------------

        /// Simulated sensor delay (optional).
        public FSharpOption<int> SensorDelay
        {
            get { return sensorDelay; }
            set { sensorDelay = value; }
        }

        /// Standard execution time (design target).
        public double StandardExecutionTime
        {
            get { return standardExecutionTime; }
            set { standardExecutionTime = value; }
        }

        /// Actual execution time observed in simulation.
        public FSharpOption<double> ActualExecutionTime
        {
            get { return actualExecutionTime; }
            set { actualExecutionTime = value; }
        }

        /// Minimum observed execution time.
        public double MinExecutionTime
        {
            get { return minExecutionTime; }
            set { minExecutionTime = value; }
        }

        /// Maximum observed execution time.
        public double MaxExecutionTime
        {
            get { return maxExecutionTime; }
            set { maxExecutionTime = value; }
        }

        // -----------------------------------------------------------------------
        // API Call Simulation
        // -----------------------------------------------------------------------

        /// Whether to simulate API calls.
        public bool SimulateApiCall
        {
            get { return simulateApiCall; }
            set { simulateApiCall = value; }
        }

        /// Mock API response content for simulated API triggers.
        public string MockApiResponse
        {
            get { return mockApiResponse; }
            set { mockApiResponse = value; }
        }

        /// Simulated API response status code.
        public int ApiResponseCode
        {
            get { return apiResponseCode; }
            set { apiResponseCode = value; }
        }

        /// Simulated API latency in milliseconds.
        public int ApiLatencyMs
        {
            get { return apiLatencyMs; }
            set { apiLatencyMs = value; }
        }
    }
}
