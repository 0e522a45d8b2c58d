/*
 * Holds one work item's cycle-time analysis result as an immutable, serializable value. The
 * constructor copies each of its twenty arguments into the matching get-only property and computes
 * nothing itself, so every statistic and flag must be worked out by the caller. Because it is a
 * struct, default(SimCycleTimeAnalysis) also exists, with an empty Guid, null WorkName, null
 * ConfidenceInterval95 and zeros for all numbers.
 */
using System;

namespace Peltemex.Core
{
    // --- struct: SimCycleTimeAnalysis ---
    [Serializable]
    public readonly struct SimCycleTimeAnalysis
    {
        public Guid WorkId { get; }            // 作業 ID
        /// <summary>
        /// Not checked for null; it may hold whatever the caller passed.
        /// </summary>
        public string WorkName { get; }        // 作業名
        public double DesignCycleTime { get; }
        public double ActualCycleTime { get; }
        public double MinCycleTime { get; }
        public double MaxCycleTime { get; }
        public double StandardDeviation { get; }
        public double VariationCoefficient { get; }
        public int CycleCount { get; }
        /// <summary>
        /// A reference inside the struct, so copies of the struct share one Tuple instance; it may
        /// be null.
        /// </summary>
        public Tuple<double, double> ConfidenceInterval95 { get; }
        public bool IsNormalDistribution { get; }
        public double DeviationFromDesign { get; }
        public bool IsExceedingWarning { get; }
        public bool IsBottleneck { get; }
        /// <summary>
        /// Set separately from IsBottleneck, so the two values are not kept consistent with each
        /// other here.
        /// </summary>
        public BottleneckSeverity BottleneckSeverity { get; }
        public double UtilizationRate { get; }
        public double ImprovementPotential { get; }
        public double RecommendedTargetCT { get; }
        public double IdleGapBetweenCycles { get; }
        public double EfficiencyRate { get; }

        /// <summary>
        /// No argument is validated: the constructor accepts a minimum above the maximum, a
        /// negative CycleCount, or NaN values unchanged.
        /// </summary>
        public SimCycleTimeAnalysis(Guid workId, string workName,
            double designCycleTime, double actualCycleTime,
            double minCycleTime, double maxCycleTime,
            double standardDeviation, double variationCoefficient,
            int cycleCount, Tuple<double, double> confidenceInterval95,
            bool isNormalDistribution, double deviationFromDesign,
            bool isExceedingWarning, bool isBottleneck,
            BottleneckSeverity bottleneckSeverity, double utilizationRate,
            double improvementPotential, double recommendedTargetCT,
            double idleGapBetweenCycles, double efficiencyRate)
        {
            WorkId = workId;
            WorkName = workName;
            DesignCycleTime = designCycleTime;
            ActualCycleTime = actualCycleTime;
            MinCycleTime = minCycleTime;
            MaxCycleTime = maxCycleTime;
            StandardDeviation = standardDeviation;
            VariationCoefficient = variationCoefficient;
            CycleCount = cycleCount;
            ConfidenceInterval95 = confidenceInterval95;
            IsNormalDistribution = isNormalDistribution;
            DeviationFromDesign = deviationFromDesign;
            IsExceedingWarning = isExceedingWarning;
            IsBottleneck = isBottleneck;
            BottleneckSeverity = bottleneckSeverity;
            UtilizationRate = utilizationRate;
            ImprovementPotential = improvementPotential;
            RecommendedTargetCT = recommendedTargetCT;
            IdleGapBetweenCycles = idleGapBetweenCycles;
            EfficiencyRate = efficiencyRate;
        }
    }
}
