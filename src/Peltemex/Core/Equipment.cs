/*
 * Holds two settings records: alarm limits for one sensor, and identity and state data for one
 * machine. Each derives from SpecBase over its own type and gives every property a default.
 * Optional numbers and dates use FSharpOption, where None marks a value as unset rather than zero.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [Serializable]
    public class SensorThresholdSpec : SpecBase<SensorThresholdSpec>
    {
        public string                SensorId          { get; set; } = "";
        /// <summary>
        /// The warning, critical and range limits all start as None, so a new record sets no limit
        /// until one is assigned.
        /// </summary>
        public FSharpOption<double>  WarningValue      { get; set; } = FSharpOption<double>.None;
        public FSharpOption<double>  CriticalValue     { get; set; } = FSharpOption<double>.None;
        public FSharpOption<double>  RangeLow          { get; set; } = FSharpOption<double>.None;
        public FSharpOption<double>  RangeHigh         { get; set; } = FSharpOption<double>.None;
        public double                HysteresisPercent { get; set; } = 2.0;
        public int                   SustainedSeconds  { get; set; } = 10;
        public string                StandardRef       { get; set; } = "";
    }

    [Serializable]
    public class EquipmentSpec : SpecBase<EquipmentSpec>
    {
        public string                  DisplayName         { get; set; } = "";
        public string                  Manufacturer        { get; set; } = "";
        public string                  Model               { get; set; } = "";
        public string                  SerialNumber        { get; set; } = "";
        public string                  Location            { get; set; } = "";
        public FSharpOption<DateTime>  InstalledAt         { get; set; } = FSharpOption<DateTime>.None;
        public int                     Criticality         { get; set; } = 3;
        public LifecycleStage          CurrentStage        { get; set; } = LifecycleStage.Operation;
        /// <summary>
        /// Starts as an empty array rather than null, so code reading a new record can loop over it
        /// directly.
        /// </summary>
        public string[]                AssociatedSensorIds { get; set; } = Array.Empty<string>();
        public string                  Description         { get; set; } = "";
    }
}
