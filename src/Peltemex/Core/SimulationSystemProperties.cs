using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
/// <summary>
/// Manages the configuration and properties for the simulation system.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public class SimulationSystemProperties : PropertiesBase<SimulationSystemProperties> {
    /// <summary>The name for simulation mode.</summary>
    internal string simulationMode;
    /// <summary>The flag indicating whether physics simulation is enabled.</summary>
    internal bool enablePhysicsSimulation;
    /// <summary>The time step in milliseconds for the simulation.</summary>
    internal int timeStepMs;
    /// <summary>The flag indicating whether breakpoints are enabled.</summary>
    internal bool enableBreakpoints;
    /// <summary>The seed value for random number generation in the simulation.</summary>
    internal FSharpOption<int> randomSeed;
    /// <summary>The flag indicating whether random variations are used in the simulation.</summary>
    internal bool useRandomVariation;
    /// <summary>The percentage of variation applied in the simulation.</summary>
    internal double variationPercentage;
    /// <summary>The number of repetitions for the simulation.</summary>
    internal int simulationRepetitions;
    /// <summary>The confidence level for the simulation.</summary>
    internal double confidenceLevel;
    /// <summary>The flag indicating whether capacity analysis is enabled.</summary>
    internal bool enableCapacityAnalysis;
    /// <summary>The time horizon for capacity analysis.</summary>
    internal string capacityHorizon;
    /// <summary>The strategy for capacity analysis.</summary>
    internal string capacityStrategy;
    /// <summary>The design capacity per hour.</summary>
    internal double designCapacityPerHour;
    /// <summary>The number of hours designed to use per day.</summary>
    internal double designHoursPerDay;
    /// <summary>The effective capacity per hour.</summary>
    internal double effectiveCapacityPerHour;
    /// <summary>The operating hours per day.</summary>
    internal double operatingHoursPerDay;
    /// <summary>The planned capacity per hour.</summary>
    internal double plannedCapacityPerHour;
    /// <summary>The operating days per week.</summary>
    internal double operatingDaysPerWeek;
    /// <summary>The operating weeks per month.</summary>
    internal double operatingWeeksPerMonth;
    /// <summary>The flag indicating whether throughput tracking is enabled.</summary>
    internal bool enableThroughputTracking;
    /// <summary>The interval for calculating throughput.</summary>
    internal TimeSpan throughputCalculationInterval;
    /// <summary>The target throughput per hour.</summary>
    internal double targetThroughputPerHour;
    /// <summary>The demand per day.</summary>
    internal double customerDemandPerDay;
    /// <summary>The takt time.</summary>
    internal double taktTime;
    /// <summary>The flag indicating whether cycle time analysis is enabled.</summary>
    internal bool enableCycleTimeAnalysis;
    /// <summary>The warning threshold for cycle time.</summary>
    internal double cycleTimeWarningThreshold;
    /// <summary>The flag indicating whether normal distribution test is enabled.</summary>
    internal bool enableNormalDistributionTest;
    /// <summary>The flag indicating whether TOC analysis is enabled.</summary>
    internal bool enableTocAnalysis;
    /// <summary>The flag indicating whether bottleneck detection is enabled.</summary>
    internal bool enableBottleneckDetection;
    /// <summary>The threshold for detecting bottlenecks.</summary>
    internal double bottleneckThreshold;
    /// <summary>The critical threshold.</summary>
    internal double criticalThreshold;
    /// <summary>The flag indicating whether the Drum-Buffer-Rope (DBR) system is enabled.</summary>
    internal bool enableDbrSystem;
    /// <summary>The type of buffer.</summary>
    internal string bufferType;
    /// <summary>The time buffer in hours.</summary>
    internal double timeBufferHours;
    /// <summary>The percentage of the buffer in the green zone.</summary>
    internal double bufferGreenZone;
    /// <summary>The percentage of the buffer in the yellow zone.</summary>
    internal double bufferYellowZone;
    /// <summary>The percentage of the buffer in the red zone.</summary>
    internal double bufferRedZone;
    /// <summary>The flag indicating whether resource utilization analysis is enabled.</summary>
    internal bool enableResourceUtilization;
    /// <summary>The type of industry.</summary>
    internal string industryType;
    /// <summary>The target utilization rate.</summary>
    internal double targetUtilizationRate;
    /// <summary>The flag indicating whether line balancing is enabled.</summary>
    internal bool enableLineBalancing;
    /// <summary>The flag indicating whether OEE tracking is enabled.</summary>
    internal bool enableOeeTracking;
    /// <summary>The time interval for calculating Overall Equipment Effectiveness (OEE).</summary>
    internal TimeSpan oeeCalculationInterval;
    /// <summary>The target Overall Equipment Effectiveness (OEE).</summary>
    internal double targetOEE;
    /// <summary>The target availability.</summary>
    internal double targetAvailability;
    /// <summary>The target performance.</summary>
    internal double targetPerformance;
    /// <summary>The target quality.</summary>
    internal double targetQuality;
    /// <summary>The flag indicating whether scenario comparison is enabled.</summary>
    internal bool enableScenarioComparison;
    /// <summary>The number of scenarios to use for scenario comparison.</summary>
    internal int scenarioCount;
    /// <summary>The flag indicating whether ROI calculation is enabled.</summary>
    internal bool enableRoiCalculation;
    /// <exclude />
    public string SimulationMode { get => simulationMode; set => simulationMode = value; }
    /// <exclude />
    public bool EnablePhysicsSimulation { get => enablePhysicsSimulation; set => enablePhysicsSimulation = value; }
    /// <exclude />
    public int TimeStepMs { get => timeStepMs; set => timeStepMs = value; }
    /// <exclude />
    public bool EnableBreakpoints { get => enableBreakpoints; set => enableBreakpoints = value; }
    /// <exclude />
    public FSharpOption<int> RandomSeed { get => randomSeed; set => randomSeed = value; }
    /// <exclude />
    public bool UseRandomVariation { get => useRandomVariation; set => useRandomVariation = value; }
    /// <exclude />
    public double VariationPercentage { get => variationPercentage; set => variationPercentage = value; }
    /// <exclude />
    public int SimulationRepetitions { get => simulationRepetitions; set => simulationRepetitions = value; }
    /// <exclude />
    public double ConfidenceLevel { get => confidenceLevel; set => confidenceLevel = value; }
    /// <exclude />
    public bool EnableCapacityAnalysis { get => enableCapacityAnalysis; set => enableCapacityAnalysis = value; }
    /// <exclude />
    public string CapacityHorizon { get => capacityHorizon; set => capacityHorizon = value; }
    /// <exclude />
    public string CapacityStrategy { get => capacityStrategy; set => capacityStrategy = value; }
    /// <exclude />
    public double DesignCapacityPerHour { get => designCapacityPerHour; set => designCapacityPerHour = value; }
    /// <exclude />
    public double DesignHoursPerDay { get => designHoursPerDay; set => designHoursPerDay = value; }
    /// <exclude />
    public double EffectiveCapacityPerHour { get => effectiveCapacityPerHour; set => effectiveCapacityPerHour = value; }
    /// <exclude />
    public double OperatingHoursPerDay { get => operatingHoursPerDay; set => operatingHoursPerDay = value; }
    /// <exclude />
    public double PlannedCapacityPerHour { get => plannedCapacityPerHour; set => plannedCapacityPerHour = value; }
    /// <exclude />
    public double OperatingDaysPerWeek { get => operatingDaysPerWeek; set => operatingDaysPerWeek = value; }
    /// <exclude />
    public double OperatingWeeksPerMonth { get => operatingWeeksPerMonth; set => operatingWeeksPerMonth = value; }
    /// <exclude />
    public bool EnableThroughputTracking { get => enableThroughputTracking; set => enableThroughputTracking = value; }
    /// <exclude />
    public TimeSpan ThroughputCalculationInterval { get => throughputCalculationInterval; set => throughputCalculationInterval = value; }
    /// <exclude />
    public double TargetThroughputPerHour { get => targetThroughputPerHour; set => targetThroughputPerHour = value; }
    /// <exclude />
    public double CustomerDemandPerDay { get => customerDemandPerDay; set => customerDemandPerDay = value; }
    /// <exclude />
    public double TaktTime { get => taktTime; set => taktTime = value; }
    /// <exclude />
    public bool EnableCycleTimeAnalysis { get => enableCycleTimeAnalysis; set => enableCycleTimeAnalysis = value; }
    /// <exclude />
    public double CycleTimeWarningThreshold { get => cycleTimeWarningThreshold; set => cycleTimeWarningThreshold = value; }
    /// <exclude />
    public bool EnableNormalDistributionTest { get => enableNormalDistributionTest; set => enableNormalDistributionTest = value; }
    /// <exclude />
    public bool EnableTocAnalysis { get => enableTocAnalysis; set => enableTocAnalysis = value; }
    /// <exclude />
    public bool EnableBottleneckDetection { get => enableBottleneckDetection; set => enableBottleneckDetection = value; }
    /// <exclude />
    public double BottleneckThreshold { get => bottleneckThreshold; set => bottleneckThreshold = value; }
    /// <exclude />
    public double CriticalThreshold { get => criticalThreshold; set => criticalThreshold = value; }
    /// <exclude />
    public bool EnableDbrSystem { get => enableDbrSystem; set => enableDbrSystem = value; }
    /// <exclude />
    public string BufferType { get => bufferType; set => bufferType = value; }
    /// <exclude />
    public double TimeBufferHours { get => timeBufferHours; set => timeBufferHours = value; }
    /// <exclude />
    public double BufferGreenZone { get => bufferGreenZone; set => bufferGreenZone = value; }
    /// <exclude />
    public double BufferYellowZone { get => bufferYellowZone; set => bufferYellowZone = value; }
    /// <exclude />
    public double BufferRedZone { get => bufferRedZone; set => bufferRedZone = value; }
    /// <exclude />
    public bool EnableResourceUtilization { get => enableResourceUtilization; set => enableResourceUtilization = value; }
    /// <exclude />
    public string IndustryType { get => industryType; set => industryType = value; }
    /// <exclude />
    public double TargetUtilizationRate { get => targetUtilizationRate; set => targetUtilizationRate = value; }
    /// <exclude />
    public bool EnableLineBalancing { get => enableLineBalancing; set => enableLineBalancing = value; }
    /// <exclude />
    public bool EnableOeeTracking { get => enableOeeTracking; set => enableOeeTracking = value; }
    /// <exclude />
    public TimeSpan OeeCalculationInterval { get => oeeCalculationInterval; set => oeeCalculationInterval = value; }
    /// <exclude />
    public double TargetOEE { get => targetOEE; set => targetOEE = value; }
    /// <exclude />
    public double TargetAvailability { get => targetAvailability; set => targetAvailability = value; }
    /// <exclude />
    public double TargetPerformance { get => targetPerformance; set => targetPerformance = value; }
    /// <exclude />
    public double TargetQuality { get => targetQuality; set => targetQuality = value; }
    /// <exclude />
    public bool EnableScenarioComparison { get => enableScenarioComparison; set => enableScenarioComparison = value; }
    /// <exclude />
    public int ScenarioCount { get => scenarioCount; set => scenarioCount = value; }
    /// <exclude />
    public bool EnableRoiCalculation { get => enableRoiCalculation; set => enableRoiCalculation = value; }
}
}
