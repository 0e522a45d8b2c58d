/*
 * Sets how one device's sensor data is sampled and how long it is kept, with every property given
 * a default.
 */
using System;

namespace Peltemex.Core
{
    [Serializable]
    public class DeviceSamplingPolicy : SpecBase<DeviceSamplingPolicy>
    {
        public string   DeviceId             { get; set; } = "";
        public string   EquipmentId          { get; set; } = "";
        public string[] SensorIds            { get; set; } = Array.Empty<string>();
        /// <summary>
        /// The default of 1000 ms is one analog sample per second.
        /// </summary>
        public int      AnalogSamplePeriodMs { get; set; } = 1000;
        public bool     ActuatorLogEnabled   { get; set; } = true;
        public int      RetentionDays        { get; set; } = 30;
        public bool     StoreOnChangeOnly    { get; set; } = true;
        public string   Description          { get; set; } = "";
    }
}
