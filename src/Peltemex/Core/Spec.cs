/*
 * Declares serializable, property-only records for sensor thresholds, equipment, lifecycle, spare
 * parts, maintenance rules and schedules, error tracking and device sampling. Each class derives
 * from SpecBase with itself as the type argument and declares no logic of its own. The records
 * refer to one another through string identifiers, such as equipment, sensor, threshold and part
 * identifiers, so any linking depends on those strings matching. Values that may be absent use F#
 * option types, and every property is a settable auto-property with no checks.
 */
using System;
using Microsoft.FSharp.Core;
using Peltemex.Core;

namespace Peltemex.Core
{
  // Concrete SensorThresholdSpec : SpecBase<SensorThresholdSpec>.
  [Serializable]
  public class SensorThresholdSpec : SpecBase<SensorThresholdSpec>
  {
    public string SensorId { get; set; }
    /// <summary>
    /// An absent F# option is represented as null at runtime, so callers must check with
    /// OptionModule.IsSome or for null before reading Value.
    /// </summary>
    public FSharpOption<double> WarningValue { get; set; }
    public FSharpOption<double> CriticalValue { get; set; }
    public FSharpOption<double> RangeLow { get; set; }
    public FSharpOption<double> RangeHigh { get; set; }
    public double HysteresisPercent { get; set; }
    public int SustainedSeconds { get; set; }
    public string StandardRef { get; set; }
  }

  // Concrete EquipmentSpec : SpecBase<EquipmentSpec>.
  [Serializable]
  public class EquipmentSpec : SpecBase<EquipmentSpec>
  {
    public string DisplayName { get; set; }
    public string Manufacturer { get; set; }
    public string Model { get; set; }
    public string SerialNumber { get; set; }
    public string Location { get; set; }
    public FSharpOption<DateTime> InstalledAt { get; set; }
    public int Criticality { get; set; }
    public LifecycleStage CurrentStage { get; set; }
    /// <summary>
    /// Reference-type properties such as this array start as null unless set, since no initializer
    /// is given.
    /// </summary>
    public string[] AssociatedSensorIds { get; set; }
    public string Description { get; set; }
  }

  // Concrete LifecycleSpec : SpecBase<LifecycleSpec>.
  [Serializable]
  public class LifecycleSpec : SpecBase<LifecycleSpec>
  {
    public string EquipmentId { get; set; }
    public LifecycleIndicator PrimaryIndicator { get; set; }
    /// <summary>
    /// The sensor is optional here, while SensorThresholdSpec and MaintenanceRuleSpec hold sensor
    /// identifiers as plain strings that may simply be null or empty.
    /// </summary>
    public FSharpOption<string> IndicatorSensorId { get; set; }
    public double MaxValue { get; set; }
    /// <summary>
    /// The five cutoffs are independent doubles; nothing in this class keeps them ordered or
    /// relates them to MaxValue.
    /// </summary>
    public double CutoffExcellent { get; set; }
    public double CutoffGood { get; set; }
    public double CutoffFair { get; set; }
    public double CutoffWarning { get; set; }
    public double CutoffCritical { get; set; }
    public int WarnBeforeEolDays { get; set; }
  }

  // Concrete SparePartSpec : SpecBase<SparePartSpec>.
  [Serializable]
  public class SparePartSpec : SpecBase<SparePartSpec>
  {
    public string PartNumber { get; set; }
    public string Description { get; set; }
    public int MinimumStock { get; set; }
    public int ReorderPoint { get; set; }
    public int LeadTimeDays { get; set; }
    public double UnitCost { get; set; }
    public string Currency { get; set; }
    public string Supplier { get; set; }
    /// <summary>
    /// A part can list several equipment identifiers, which gives a many-to-many link to
    /// EquipmentSpec through string matching.
    /// </summary>
    public string[] CompatibleEquipmentIds { get; set; }
    public double ReplacementHours { get; set; }
  }

  // Concrete MaintenanceRuleSpec : SpecBase<MaintenanceRuleSpec>.
  [Serializable]
  public class MaintenanceRuleSpec : SpecBase<MaintenanceRuleSpec>
  {
    public string DisplayName { get; set; }
    public string EquipmentId { get; set; }
    public string SensorId { get; set; }
    public string ThresholdSpecId { get; set; }
    public MaintenanceType Strategy { get; set; }
    public FailureSeverity Severity { get; set; }
    /// <summary>
    /// Holds zero or more action kinds; an empty array and a null array are both possible and are
    /// not told apart here.
    /// </summary>
    public MaintenanceActionKind[] Actions { get; set; }
    public int CooldownMinutes { get; set; }
    public string Description { get; set; }
  }

  // Concrete MaintenanceScheduleSpec : SpecBase<MaintenanceScheduleSpec>.
  [Serializable]
  public class MaintenanceScheduleSpec : SpecBase<MaintenanceScheduleSpec>
  {
    public string EquipmentId { get; set; }
    public MaintenanceType Strategy { get; set; }
    public int IntervalDays { get; set; }
    /// <summary>
    /// Paired with IntervalValue; when this option is absent, IntervalValue has no indicator
    /// attached within this record.
    /// </summary>
    public FSharpOption<LifecycleIndicator> IntervalIndicator { get; set; }
    public double IntervalValue { get; set; }
    public double EstimatedDowntimeHours { get; set; }
    public string[] RequiredPartNumbers { get; set; }
    public string[] ChecklistItems { get; set; }
    public string Description { get; set; }
  }

  /// <summary>
  /// Unlike the records above, this class and DeviceSamplingPolicy carry no leading summary
  /// comment, but they follow the same SpecBase pattern.
  /// </summary>
  [Serializable]
  public class ErrorTrackingConfig : SpecBase<ErrorTrackingConfig>
  {
    public string ErrorLogTagName { get; set; }

    public string EquipmentId { get; set; }

    /// <summary>
    /// Integer counts default to 0 when not set, so a missing value cannot be told apart from an
    /// explicit zero.
    /// </summary>
    public int WarningCount { get; set; }
    public int CriticalCount { get; set; }

    public int AnalysisPeriodDays { get; set; }

    public int TrendWindowDays { get; set; }
  }

  [Serializable]
  public class DeviceSamplingPolicy : SpecBase<DeviceSamplingPolicy>
  {
    public string DeviceId { get; set; }

    public string EquipmentId { get; set; }

    public string[] SensorIds { get; set; }

    /// <summary>
    /// The period is an int in milliseconds and defaults to 0 when unset; no lower bound is
    /// enforced here.
    /// </summary>
    public int AnalogSamplePeriodMs { get; set; }

    public bool ActuatorLogEnabled { get; set; }

    public int RetentionDays { get; set; }

    public bool StoreOnChangeOnly { get; set; }

    public string Description { get; set; }
  }
}
