/*
 * Holds two mutable maintenance-history shapes. FailureRecord describes a breakdown of a piece of
 * equipment with its timing, severity, cause and repairs. ReplacementRecord describes one part
 * swap with its usage reading, cost and a string id that can point to a failure. Both derive from
 * a generic base parameterized by their own type. Their properties are plain field pass-throughs
 * with no validation or derived values, so keeping the fields consistent falls to the code that
 * fills them.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
#nullable enable
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class FailureRecord : SpecBase<FailureRecord>
    {
        internal string equipmentId;

        public string EquipmentId
        {
            [DebuggerNonUserCode]
            get { return equipmentId; }
            [DebuggerNonUserCode]
            set { equipmentId = value; }
        }

        internal DateTime occurredAt;

        public DateTime OccurredAt
        {
            [DebuggerNonUserCode]
            get { return occurredAt; }
            [DebuggerNonUserCode]
            set { occurredAt = value; }
        }

        /// <summary>
        /// An F# option, where None appears to C# as null, so test for null or call
        /// FSharpOption&lt;DateTime&gt;.get_IsSome before reading Value.
        /// </summary>
        internal FSharpOption<DateTime> recoveredAt;

        public FSharpOption<DateTime> RecoveredAt
        {
            [DebuggerNonUserCode]
            get { return recoveredAt; }
            [DebuggerNonUserCode]
            set { recoveredAt = value; }
        }

        /// <summary>
        /// Stored independently: nothing here derives it from OccurredAt and RecoveredAt, so the
        /// code that fills them must keep all three consistent.
        /// </summary>
        internal double downtimeHours;

        public double DowntimeHours
        {
            [DebuggerNonUserCode]
            get { return downtimeHours; }
            [DebuggerNonUserCode]
            set { downtimeHours = value; }
        }

        internal FailureSeverity severity;

        public FailureSeverity Severity
        {
            [DebuggerNonUserCode]
            get { return severity; }
            [DebuggerNonUserCode]
            set { severity = value; }
        }

        /// <summary>
        /// A new instance returns null from Symptom, RootCause, ReportedBy and Notes, and from the
        /// array properties, until they are assigned.
        /// </summary>
        internal string? symptom;

        public string Symptom
        {
            [DebuggerNonUserCode]
            get { return symptom; }
            [DebuggerNonUserCode]
            set { symptom = value; }
        }

        internal string? rootCause;

        public string RootCause
        {
            [DebuggerNonUserCode]
            get { return rootCause; }
            [DebuggerNonUserCode]
            set { rootCause = value; }
        }

        /// <summary>
        /// The setter stores the caller's array reference without copying, so later changes to that
        /// array show through this record; the same holds for ReplacedPartNumbers and
        /// LinkedSensorIds.
        /// </summary>
        internal string[]? repairActions;

        public string[] RepairActions
        {
            [DebuggerNonUserCode]
            get { return repairActions; }
            [DebuggerNonUserCode]
            set { repairActions = value; }
        }

        internal string? reportedBy;

        public string ReportedBy
        {
            [DebuggerNonUserCode]
            get { return reportedBy; }
            [DebuggerNonUserCode]
            set { reportedBy = value; }
        }

        internal string[]? replacedPartNumbers;

        public string[] ReplacedPartNumbers
        {
            [DebuggerNonUserCode]
            get { return replacedPartNumbers; }
            [DebuggerNonUserCode]
            set { replacedPartNumbers = value; }
        }

        internal string[]? linkedSensorIds;

        public string[] LinkedSensorIds
        {
            [DebuggerNonUserCode]
            get { return linkedSensorIds; }
            [DebuggerNonUserCode]
            set { linkedSensorIds = value; }
        }

        internal string? notes;

        public string Notes
        {
            [DebuggerNonUserCode]
            get { return notes; }
            [DebuggerNonUserCode]
            set { notes = value; }
        }
    }

    /// <summary>
    /// A mutable pass-through class like FailureRecord. EquipmentId, PartNumber, Reason and
    /// IndicatorUnit start as null in a new instance, because no constructor here assigns them.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class ReplacementRecord : SpecBase<ReplacementRecord>
    {
        internal string equipmentId;

        public string EquipmentId
        {
            [DebuggerNonUserCode]
            get { return equipmentId; }
            [DebuggerNonUserCode]
            set { equipmentId = value; }
        }

        internal string partNumber;

        public string PartNumber
        {
            [DebuggerNonUserCode]
            get { return partNumber; }
            [DebuggerNonUserCode]
            set { partNumber = value; }
        }

        internal DateTime replacedAt;

        public DateTime ReplacedAt
        {
            [DebuggerNonUserCode]
            get { return replacedAt; }
            [DebuggerNonUserCode]
            set { replacedAt = value; }
        }

        internal string reason;

        public string Reason
        {
            [DebuggerNonUserCode]
            get { return reason; }
            [DebuggerNonUserCode]
            set { reason = value; }
        }

        /// <summary>
        /// A raw number whose unit is kept only in IndicatorUnit; nothing here converts or checks
        /// it, so compare two readings only when their units match.
        /// </summary>
        internal double cumulativeIndicatorAtReplacement;

        public double CumulativeIndicatorAtReplacement
        {
            [DebuggerNonUserCode]
            get { return cumulativeIndicatorAtReplacement; }
            [DebuggerNonUserCode]
            set { cumulativeIndicatorAtReplacement = value; }
        }

        internal string indicatorUnit;

        public string IndicatorUnit
        {
            [DebuggerNonUserCode]
            get { return indicatorUnit; }
            [DebuggerNonUserCode]
            set { indicatorUnit = value; }
        }

        /// <summary>
        /// Refers to another record only by string id and may be null; nothing here checks that the
        /// id exists or is well formed.
        /// </summary>
        internal string? linkedFailureRecordId;

        public string LinkedFailureRecordId
        {
            [DebuggerNonUserCode]
            get { return linkedFailureRecordId; }
            [DebuggerNonUserCode]
            set { linkedFailureRecordId = value; }
        }

        /// <summary>
        /// A plain double with no currency and no range or sign check.
        /// </summary>
        internal double cost;

        public double Cost
        {
            [DebuggerNonUserCode]
            get { return cost; }
            [DebuggerNonUserCode]
            set { cost = value; }
        }

        internal string? performedBy;

        public string PerformedBy
        {
            [DebuggerNonUserCode]
            get { return performedBy; }
            [DebuggerNonUserCode]
            set { performedBy = value; }
        }

        internal string? notes;

        public string Notes
        {
            [DebuggerNonUserCode]
            get { return notes; }
            [DebuggerNonUserCode]
            set { notes = value; }
        }
    }
#nullable restore
}
