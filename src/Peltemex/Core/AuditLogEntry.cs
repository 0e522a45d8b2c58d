/*
 * Records one finished assistant tool call: who made it, when, which tool ran, which spec it
 * touched with which operation, and whether it succeeded or, if not, why.
 */
using System;

namespace Peltemex.Core
{
    /// <summary>
    /// Record of a PELTEMEX tool invocation. Distinct from
    /// EngineeringChangeRequest — that records *intent*, this records *completion*.
    /// </summary>
    [Serializable]
    public class AuditLogEntry : SpecBase<AuditLogEntry>
    {
        /// <summary>Who initiated the tool call (e.g. 'claude-desktop').</summary>
        public string Actor { get; set; }
        public DateTime OccurredAt { get; set; }
        public string ToolName { get; set; }
        public string TargetSpecType { get; set; }
        public string TargetSpecId { get; set; }
        public ChangeOperation Operation { get; set; }
        /// <summary>
        /// Links this completion record back to the change request that recorded its intent, when
        /// there is one.
        /// </summary>
        public string ChangeRequestId { get; set; }
        public bool Success { get; set; }
        /// <summary>Non-null when Success=false (carries the failure detail).</summary>
        public string ErrorMessage { get; set; }
    }
}
