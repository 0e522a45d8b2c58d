/*
 * Holds count thresholds and time windows for tracking one machine's logged errors through a named
 * tag.
 */
using System;

namespace Peltemex.Core
{
    [Serializable]
    public class ErrorTrackingConfig : SpecBase<ErrorTrackingConfig>
    {
        public string ErrorLogTagName    { get; set; } = "";
        public string EquipmentId        { get; set; } = "";
        /// <summary>
        /// By default, the warning count of 3 sits below the critical count of 5.
        /// </summary>
        public int    WarningCount       { get; set; } = 3;
        public int    CriticalCount      { get; set; } = 5;
        public int    AnalysisPeriodDays { get; set; } = 30;
        public int    TrendWindowDays    { get; set; } = 7;
    }
}
