/*
 * Describes how one machine's wear is measured and graded: which indicator drives it, an optional
 * sensor that supplies it, and the bands its value is split into.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [Serializable]
    public class LifecycleSpec : SpecBase<LifecycleSpec>
    {
        public string                EquipmentId       { get; set; } = "";
        public LifecycleIndicator    PrimaryIndicator  { get; set; } = LifecycleIndicator.OperatingHours;
        public FSharpOption<string>  IndicatorSensorId { get; set; } = FSharpOption<string>.None;
        public double                MaxValue          { get; set; } = 100_000.0;
        /// <summary>
        /// The default cutoffs rise in order from 25,000 to 100,000, and the last one equals
        /// MaxValue. Nothing here keeps them ordered when they are set.
        /// </summary>
        public double                CutoffExcellent   { get; set; } = 25_000.0;
        public double                CutoffGood        { get; set; } = 50_000.0;
        public double                CutoffFair        { get; set; } = 75_000.0;
        public double                CutoffWarning     { get; set; } = 90_000.0;
        public double                CutoffCritical    { get; set; } = 100_000.0;
        public int                   WarnBeforeEolDays { get; set; } = 30;
    }
}
