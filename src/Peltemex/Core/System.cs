/*
 * Exposes typed, read-only views over the F# union-typed descriptor lists of the partial classes
 * DsSystem, Flow, Work and Call, with one property for each descriptor kind. Each property walks
 * its owner's list in order and keeps entries whose union case matches. It then casts each kept
 * entry to that case, unwraps the payload, wraps it in an F# option and stops at the first match.
 * Nothing is cached, so every read re-scans the current list. JsonIgnore keeps these views out of
 * System.Text.Json output, leaving the descriptor lists as the serialized form.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;

using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Represents system configuration submodels.
/// </summary>
public partial class DsSystem
{
    /// <summary>
    /// Returns Some with the payload of the first SimulationSystem case, so later duplicates are
    /// never seen; for example [LoggingSystem a, SimulationSystem b, SimulationSystem c] yields
    /// Some(b). With no match FirstOrDefault returns null, which F# treats as None.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<SimulationSystemProperties> SimulationSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsSimulationSystem)
        .Select(t => new Tuple<int, SimulationSystemProperties>(t.Item1, ((SystemSubmodelProperty.SimulationSystem)t.Item2).item))
        .Select(t => FSharpOption<SimulationSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The Where test on IsControlSystem is what keeps the following cast from throwing
    /// InvalidCastException on descriptors of other cases.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<ControlSystemProperties> ControlSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsControlSystem)
        .Select(t => new Tuple<int, ControlSystemProperties>(t.Item1, ((SystemSubmodelProperty.ControlSystem)t.Item2).item))
        .Select(t => FSharpOption<ControlSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// LINQ runs lazily here, so the scan stops at the first MonitoringSystem entry; on the list
    /// from the SimulationSystem example this returns None.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MonitoringSystemProperties> MonitoringSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMonitoringSystem)
        .Select(t => new Tuple<int, MonitoringSystemProperties>(t.Item1, ((SystemSubmodelProperty.MonitoringSystem)t.Item2).item))
        .Select(t => FSharpOption<MonitoringSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// On that same example list this gives Some(a); order only decides between entries of the same
    /// case.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<LoggingSystemProperties> LoggingSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsLoggingSystem)
        .Select(t => new Tuple<int, LoggingSystemProperties>(t.Item1, ((SystemSubmodelProperty.LoggingSystem)t.Item2).item))
        .Select(t => FSharpOption<LoggingSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Recomputed on every read, so callers needing one stable value should read it once; an empty
    /// SubmodelDescriptors gives None with no cast attempted.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MaintenanceSystemProperties> MaintenanceSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMaintenanceSystem)
        .Select(t => new Tuple<int, MaintenanceSystemProperties>(t.Item1, ((SystemSubmodelProperty.MaintenanceSystem)t.Item2).item))
        .Select(t => FSharpOption<MaintenanceSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// A None result is a null reference at runtime, so reading .Value from it throws
    /// NullReferenceException unless it is checked first.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<CostAnalysisSystemProperties> CostAnalysisSystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsCostAnalysisSystem)
        .Select(t => new Tuple<int, CostAnalysisSystemProperties>(t.Item1, ((SystemSubmodelProperty.CostAnalysisSystem)t.Item2).item))
        .Select(t => FSharpOption<CostAnalysisSystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Only the union case is tested, not the payload, so whatever a QualitySystem entry carries is
    /// returned as Some.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<QualitySystemProperties> QualitySystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsQualitySystem)
        .Select(t => new Tuple<int, QualitySystemProperties>(t.Item1, ((SystemSubmodelProperty.QualitySystem)t.Item2).item))
        .Select(t => FSharpOption<QualitySystemProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The test and cast use the HmiSystem case, whose payload is typed HMISystemProperties; test
    /// and cast must name the same case or the cast fails.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<HMISystemProperties> HMISystem => SubmodelDescriptors
        .Select((p, i) => new Tuple<int, SystemSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsHmiSystem)
        .Select(t => new Tuple<int, HMISystemProperties>(t.Item1, ((SystemSubmodelProperty.HmiSystem)t.Item2).item))
        .Select(t => FSharpOption<HMISystemProperties>.Some(t.Item2))
        .FirstOrDefault();
}

/// <summary>
/// Represents flow configuration submodels.
/// </summary>
public partial class Flow
{
    /// <summary>
    /// Flow settings are read from this Flow's FlowsDescriptors, not from SubmodelDescriptors.
    /// The first simulation flow entry wins, and None is returned when the list has none.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<SimulationFlowProperties> SimulationFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsSimulationFlow)
        .Select(t => new Tuple<int, SimulationFlowProperties>(t.Item1, ((FlowSubmodelProperty.SimulationFlow)t.Item2).item))
        .Select(t => FSharpOption<SimulationFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The Where step on IsControlFlow guards the cast, and the payload of the first ControlFlow
    /// entry becomes the result.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<ControlFlowProperties> ControlFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsControlFlow)
        .Select(t => new Tuple<int, ControlFlowProperties>(t.Item1, ((FlowSubmodelProperty.ControlFlow)t.Item2).item))
        .Select(t => FSharpOption<ControlFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// For FlowsDescriptors [ControlFlow x, MonitoringFlow y] this returns Some(y) while
    /// ControlFlow returns Some(x); both scan the same list independently.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MonitoringFlowProperties> MonitoringFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMonitoringFlow)
        .Select(t => new Tuple<int, MonitoringFlowProperties>(t.Item1, ((FlowSubmodelProperty.MonitoringFlow)t.Item2).item))
        .Select(t => FSharpOption<MonitoringFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Each access builds a fresh enumerator over FlowsDescriptors, so a list changed between reads
    /// can give a different answer.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<LoggingFlowProperties> LoggingFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsLoggingFlow)
        .Select(t => new Tuple<int, LoggingFlowProperties>(t.Item1, ((FlowSubmodelProperty.LoggingFlow)t.Item2).item))
        .Select(t => FSharpOption<LoggingFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// FirstOrDefault on a non-matching sequence yields the default of the reference type
    /// FSharpOption, null, which equals None, so no explicit None is built.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MaintenanceFlowProperties> MaintenanceFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMaintenanceFlow)
        .Select(t => new Tuple<int, MaintenanceFlowProperties>(t.Item1, ((FlowSubmodelProperty.MaintenanceFlow)t.Item2).item))
        .Select(t => FSharpOption<MaintenanceFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The cast cannot fail for a descriptor that passed IsCostAnalysisFlow, since that test
    /// reports exactly whether the value is this case.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<CostAnalysisFlowProperties> CostAnalysisFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsCostAnalysisFlow)
        .Select(t => new Tuple<int, CostAnalysisFlowProperties>(t.Item1, ((FlowSubmodelProperty.CostAnalysisFlow)t.Item2).item))
        .Select(t => FSharpOption<CostAnalysisFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Further QualityFlow descriptors after the first stay in the list but cannot be reached
    /// through this property.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<QualityFlowProperties> QualityFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsQualityFlow)
        .Select(t => new Tuple<int, QualityFlowProperties>(t.Item1, ((FlowSubmodelProperty.QualityFlow)t.Item2).item))
        .Select(t => FSharpOption<QualityFlowProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Tests IsHmiFlow and casts to the HmiFlow case, unwrapping an HMIFlowProperties payload.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<HMIFlowProperties> HMIFlow => FlowsDescriptors
        .Select((p, i) => new Tuple<int, FlowSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsHmiFlow)
        .Select(t => new Tuple<int, HMIFlowProperties>(t.Item1, ((FlowSubmodelProperty.HmiFlow)t.Item2).item))
        .Select(t => FSharpOption<HMIFlowProperties>.Some(t.Item2))
        .FirstOrDefault();
}

/// <summary>
/// Represents work configuration submodels.
/// </summary>
public partial class Work
{
    /// <summary>
    /// Follows the same filter, unwrap and take-first pattern over WorksDescriptors, reading the
    /// payload through the capitalized Item member.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<SimulationWorkProperties> SimulationWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsSimulationWork)
        .Select(t => new Tuple<int, SimulationWorkProperties>(t.Item1, ((WorkSubmodelProperty.SimulationWork)t.Item2).Item))
        .Select(t => FSharpOption<SimulationWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Example: WorksDescriptors [SimulationWork s, ControlWork c1, ControlWork c2] gives Some(c1)
    /// here, Some(s) from SimulationWork and None from MonitoringWork.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<ControlWorkProperties> ControlWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsControlWork)
        .Select(t => new Tuple<int, ControlWorkProperties>(t.Item1, ((WorkSubmodelProperty.ControlWork)t.Item2).Item))
        .Select(t => FSharpOption<ControlWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Evaluation short-circuits, so the list is scanned only up to the first MonitoringWork entry.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MonitoringWorkProperties> MonitoringWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMonitoringWork)
        .Select(t => new Tuple<int, MonitoringWorkProperties>(t.Item1, ((WorkSubmodelProperty.MonitoringWork)t.Item2).Item))
        .Select(t => FSharpOption<MonitoringWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Excluded from JSON, so after deserialization this value comes only from a LoggingWork
    /// descriptor in WorksDescriptors.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<LoggingWorkProperties> LoggingWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsLoggingWork)
        .Select(t => new Tuple<int, LoggingWorkProperties>(t.Item1, ((WorkSubmodelProperty.LoggingWork)t.Item2).Item))
        .Select(t => FSharpOption<LoggingWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// When no MaintenanceWork entry exists the result is null, so check for None before touching
    /// .Value.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MaintenanceWorkProperties> MaintenanceWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMaintenanceWork)
        .Select(t => new Tuple<int, MaintenanceWorkProperties>(t.Item1, ((WorkSubmodelProperty.MaintenanceWork)t.Item2).Item))
        .Select(t => FSharpOption<MaintenanceWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The payload is not inspected, so any CostAnalysisWorkProperties value is returned wrapped as
    /// Some.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<CostAnalysisWorkProperties> CostAnalysisWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsCostAnalysisWork)
        .Select(t => new Tuple<int, CostAnalysisWorkProperties>(t.Item1, ((WorkSubmodelProperty.CostAnalysisWork)t.Item2).Item))
        .Select(t => FSharpOption<CostAnalysisWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// With no caching it always agrees with WorksDescriptors, at the cost of a linear scan per
    /// access.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<QualityWorkProperties> QualityWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsQualityWork)
        .Select(t => new Tuple<int, QualityWorkProperties>(t.Item1, ((WorkSubmodelProperty.QualityWork)t.Item2).Item))
        .Select(t => FSharpOption<QualityWorkProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The IsHmiWork test and the cast to HmiWork name the same case, which is what lets the cast
    /// never throw.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<HMIWorkProperties> HMIWork => WorksDescriptors
        .Select((p, i) => new Tuple<int, WorkSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsHmiWork)
        .Select(t => new Tuple<int, HMIWorkProperties>(t.Item1, ((WorkSubmodelProperty.HmiWork)t.Item2).Item))
        .Select(t => FSharpOption<HMIWorkProperties>.Some(t.Item2))
        .FirstOrDefault();
}

/// <summary>
/// Represents call configuration submodels.
/// </summary>
public partial class Call
{
    /// <summary>
    /// Scans CallsDescriptors in list order and unwraps Item from the first SimulationCall case; an
    /// empty list gives null, seen from F# as None.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<SimulationCallProperties> SimulationCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsSimulationCall)
        .Select(t => new Tuple<int, SimulationCallProperties>(t.Item1, ((CallSubmodelProperty.SimulationCall)t.Item2).Item))
        .Select(t => FSharpOption<SimulationCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// For CallsDescriptors [HmiCall h, ControlCall k] this yields Some(k), since entries of other
    /// cases are skipped by the Where step.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<ControlCallProperties> ControlCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsControlCall)
        .Select(t => new Tuple<int, ControlCallProperties>(t.Item1, ((CallSubmodelProperty.ControlCall)t.Item2).Item))
        .Select(t => FSharpOption<ControlCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// A second MonitoringCall entry in the list is skipped without notice.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MonitoringCallProperties> MonitoringCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMonitoringCall)
        .Select(t => new Tuple<int, MonitoringCallProperties>(t.Item1, ((CallSubmodelProperty.MonitoringCall)t.Item2).Item))
        .Select(t => FSharpOption<MonitoringCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Each read re-enumerates CallsDescriptors, so list changes show on the next access with
    /// nothing to invalidate.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<LoggingCallProperties> LoggingCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsLoggingCall)
        .Select(t => new Tuple<int, LoggingCallProperties>(t.Item1, ((CallSubmodelProperty.LoggingCall)t.Item2).Item))
        .Select(t => FSharpOption<LoggingCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// The cast is safe only because the preceding Where admits just descriptors whose
    /// IsMaintenanceCall is true.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<MaintenanceCallProperties> MaintenanceCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsMaintenanceCall)
        .Select(t => new Tuple<int, MaintenanceCallProperties>(t.Item1, ((CallSubmodelProperty.MaintenanceCall)t.Item2).Item))
        .Select(t => FSharpOption<MaintenanceCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// JsonIgnore keeps this derived view out of serialized output; the setting is serialized only
    /// as part of CallsDescriptors.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<CostAnalysisCallProperties> CostAnalysisCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsCostAnalysisCall)
        .Select(t => new Tuple<int, CostAnalysisCallProperties>(t.Item1, ((CallSubmodelProperty.CostAnalysisCall)t.Item2).Item))
        .Select(t => FSharpOption<CostAnalysisCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// A missing QualityCall entry gives None, which is null, so C# callers must test before using
    /// .Value.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<QualityCallProperties> QualityCall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsQualityCall)
        .Select(t => new Tuple<int, QualityCallProperties>(t.Item1, ((CallSubmodelProperty.QualityCall)t.Item2).Item))
        .Select(t => FSharpOption<QualityCallProperties>.Some(t.Item2))
        .FirstOrDefault();

    /// <summary>
    /// Tests IsHmiCall, casts to the HmiCall case and unwraps Item as HMICallProperties, keeping
    /// only the first hit.
    /// </summary>
    [JsonIgnore]
    public FSharpOption<HMICallProperties> HMICall => CallsDescriptors
        .Select((p, i) => new Tuple<int, CallSubmodelProperty>(i, p))
        .Where(t => t.Item2.IsHmiCall)
        .Select(t => new Tuple<int, HMICallProperties>(t.Item1, ((CallSubmodelProperty.HmiCall)t.Item2).Item))
        .Select(t => FSharpOption<HMICallProperties>.Some(t.Item2))
        .FirstOrDefault();
}
