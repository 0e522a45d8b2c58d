/*
 * Declares serializable data shapes: a maintenance work-order proposal, a resource descriptor, a
 * prompt descriptor with its parameters, and an audit record of a tool's change to another record.
 * Every class except the prompt parameter derives from SpecBase with itself as the type argument.
 * Every member is an auto-property, and reference-typed members may be null.
 */
namespace Peltemex.Core;

using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using Peltemex.Core;

// ---------------------------------------------------------------------------
// Specs: work order proposals, MCP registries, audit log
// ---------------------------------------------------------------------------

[Serializable]
public class WorkOrderProposal : SpecBase<WorkOrderProposal>
{
    public string? EquipmentId { get; set; }
    public string? TriggerRuleId { get; set; }
    public MaintenanceType Strategy { get; set; }
    public FailureSeverity Severity { get; set; }
    /// <summary>
    /// Both arrays may be null or empty, so readers must handle both cases.
    /// </summary>
    public MaintenanceActionKind[]? Actions { get; set; }
    public string[]? RequiredPartNumbers { get; set; }
    /// <summary>
    /// Stored as a double, so fractional hours such as 1.5 are allowed, and nothing here limits the
    /// range.
    /// </summary>
    public double EstimatedDurationHours { get; set; }
    public string? Rationale { get; set; }
}

[Serializable]
public class McpResourceSpec : SpecBase<McpResourceSpec>
{
    public string? Uri { get; set; }
    public string? DisplayName { get; set; }
    public string? MimeType { get; set; }
    public string? TargetSpecType { get; set; }
    public string? Description { get; set; }
}

/// <summary>
/// This class has no SpecBase base and is used as the element type of McpPromptSpec.Parameters.
/// </summary>
[Serializable]
public class McpPromptParameter
{
    public string? Name { get; set; }
    public string? DataType { get; set; }
    public bool Required { get; set; }
    public string? Description { get; set; }
}

[Serializable]
public class McpPromptSpec : SpecBase<McpPromptSpec>
{
    public string? PromptName { get; set; }
    public string? DisplayName { get; set; }
    public string? Template { get; set; }
    public McpPromptParameter[]? Parameters { get; set; }
    public string? Description { get; set; }
}

[Serializable]
public class AuditLogEntry : SpecBase<AuditLogEntry>
{
    public string? Actor { get; set; }
    /// <summary>
    /// The DateTime Kind is not constrained, so both local and UTC values can be stored.
    /// </summary>
    public DateTime OccurredAt { get; set; }
    public string? ToolName { get; set; }
    public string? TargetSpecType { get; set; }
    public string? TargetSpecId { get; set; }
    public ChangeOperation Operation { get; set; }
    public string? ChangeRequestId { get; set; }
    /// <summary>
    /// Success and ErrorMessage are set independently, and nothing here requires a null message
    /// when Success is true.
    /// </summary>
    public bool Success { get; set; }
    public string? ErrorMessage { get; set; }
}
