/*
 * Holds one work order a planner can review: the equipment it targets, the rule that raised it,
 * its strategy and severity, the actions, the parts it needs, an estimated duration in hours and a
 * rationale.
 */
using System;

namespace Peltemex.Core
{
    /// <summary>
    /// Planner-facing proposal shape. Distinct from SparePartRequest
    /// and MaintenanceActivity to keep concerns separated.
    /// </summary>
    [Serializable]
    public class WorkOrderProposal : SpecBase<WorkOrderProposal>
    {
        public string EquipmentId { get; set; }
        public string TriggerRuleId { get; set; }
        public MaintenanceType Strategy { get; set; }
        public FailureSeverity Severity { get; set; }
        public MaintenanceActionKind[] Actions { get; set; }
        public string[] RequiredPartNumbers { get; set; }
        public double EstimatedDurationHours { get; set; }
        public string Rationale { get; set; }
    }
}
