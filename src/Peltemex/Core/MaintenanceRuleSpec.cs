/*
 * Ties a machine, a sensor and a threshold record to a strategy, a severity and a list of actions
 * for one maintenance rule.
 */
using System;

namespace Peltemex.Core
{
    [Serializable]
    public class MaintenanceRuleSpec : SpecBase<MaintenanceRuleSpec>
    {
        public string                  DisplayName     { get; set; } = "";
        /// <summary>
        /// These links are plain id strings, empty by default. Nothing here checks that the named
        /// records exist.
        /// </summary>
        public string                  EquipmentId     { get; set; } = "";
        public string                  SensorId        { get; set; } = "";
        public string                  ThresholdSpecId { get; set; } = "";
        public MaintenanceType         Strategy        { get; set; } = MaintenanceType.Preventive;
        public FailureSeverity         Severity        { get; set; } = FailureSeverity.Minor;
        public MaintenanceActionKind[] Actions         { get; set; } = Array.Empty<MaintenanceActionKind>();
        public int                     CooldownMinutes { get; set; } = 15;
        public string                  Description     { get; set; } = "";
    }
}
