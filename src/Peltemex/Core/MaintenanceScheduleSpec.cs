/*
 * Plans recurring maintenance for one machine with a day interval and an optional indicator-based
 * interval. It also records expected downtime, the needed part numbers and a checklist.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [Serializable]
    public class MaintenanceScheduleSpec : SpecBase<MaintenanceScheduleSpec>
    {
        public string                            EquipmentId            { get; set; } = "";
        public MaintenanceType                   Strategy               { get; set; } = MaintenanceType.Preventive;
        /// <summary>
        /// IntervalDays, IntervalIndicator and IntervalValue start at 0, None and 0.0, so a new
        /// schedule names no interval until one is set.
        /// </summary>
        public int                               IntervalDays           { get; set; } = 0;
        public FSharpOption<LifecycleIndicator>  IntervalIndicator      { get; set; } = FSharpOption<LifecycleIndicator>.None;
        public double                            IntervalValue          { get; set; } = 0.0;
        public double                            EstimatedDowntimeHours { get; set; } = 1.0;
        public string[]                          RequiredPartNumbers    { get; set; } = Array.Empty<string>();
        public string[]                          ChecklistItems         { get; set; } = Array.Empty<string>();
        public string                            Description            { get; set; } = "";
    }
}
