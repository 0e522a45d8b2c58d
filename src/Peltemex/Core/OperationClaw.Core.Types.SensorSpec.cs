/*
 * Holds one sensor's settings on top of the shared spec fields, all as settable properties. Fields
 * that may be absent use FSharpOption and start as None; the rest start empty, zero or at a fixed
 * enum value.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Class SensorSpec.
    /// </summary>
    [Serializable]
    public class SensorSpec : SpecBase<SensorSpec>
    {
        public string DisplayName { get; set; } = "";
        public SensorKind Kind { get; set; } = SensorKind.UserDefined;
        public SensorDataType DataType { get; set; } = SensorDataType.FloatType;
        public string Unit { get; set; } = "";
        /// <summary>
        /// None means unset here, which differs from an empty string.
        /// </summary>
        public FSharpOption<string> Address { get; set; } = FSharpOption<string>.None;
        public FSharpOption<string> ErrorLogTagName { get; set; } = FSharpOption<string>.None;
        public FSharpOption<double> NominalValue { get; set; } = FSharpOption<double>.None;
        public FSharpOption<double> NominalRangeLow { get; set; } = FSharpOption<double>.None;
        /// <summary>
        /// The low and high bounds are separate options, so either one can be set without the
        /// other.
        /// </summary>
        public FSharpOption<double> NominalRangeHigh { get; set; } = FSharpOption<double>.None;
        /// <summary>
        /// Starts at 0 and this class does not check it, so it stays 0 until a caller sets it.
        /// </summary>
        public int SamplingIntervalMs { get; set; } = 0;
        public int Precision { get; set; } = 0;
        public FSharpOption<string> EquipmentId { get; set; } = FSharpOption<string>.None;
        public string Description { get; set; } = "";
    }
}
