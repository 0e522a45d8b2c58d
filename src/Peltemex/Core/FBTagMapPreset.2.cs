/*
 * Serializable data types, with no logic, that describe how function-block ports map to tags and
 * addresses, and the control-system and control-flow settings that hold those maps. FBTagMapPreset
 * groups three lists of signal pattern entries, the aux port entries, base addresses and an
 * address rule. ControlSystemProperties keeps presets in a dictionary keyed by string. FbInputExpr
 * is the condition tree used by both entry types.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Each node has a Kind and a Symbol, and nests further nodes in Children, so one expression can be
/// any number of levels deep.
/// </summary>
[Serializable]
public class FbInputExpr
{
    public FbInputExprKind Kind { get; set; }
    public string Symbol { get; set; }
    public List<FbInputExpr> Children { get; set; }
}

[Serializable]
public class SignalPatternEntry
{
    public string ApiName { get; set; }
    public string Pattern { get; set; }
    public string TargetFBPort { get; set; }
    public bool SkipAddressAlloc { get; set; }
    public bool IsSpare { get; set; }
    /// <summary>
    /// FSharpOption's None value is null at runtime, so check IsSome or test for null before
    /// reading Value.
    /// </summary>
    public FSharpOption<FbInputExpr> PreFbCondition { get; set; }
    public string UserDataType { get; set; }
}

[Serializable]
public class AuxPortMapEntry
{
    public string ApiName { get; set; }
    public string TargetFBPort { get; set; }
    public string Kind { get; set; }
    public string AuxKind { get; set; }
    public FSharpOption<FbInputExpr> Condition { get; set; }
}

[Serializable]
public class FBTagMapPreset
{
    public string FBTagMapName { get; set; }
    public FBBaseAddressSet BaseAddresses { get; set; }
    public AddressAssignRule AddressRule { get; set; }
    public List<AuxPortMapEntry> AuxPortMap { get; set; }
    /// <summary>
    /// The Iw, Qw and Mw lists share one entry type and differ only in which list they sit in.
    /// </summary>
    public List<SignalPatternEntry> IwPatterns { get; set; }
    public List<SignalPatternEntry> QwPatterns { get; set; }
    public List<SignalPatternEntry> MwPatterns { get; set; }
    public bool IsOperationModeFb { get; set; }
    public List<string> SkippedFBPorts { get; set; }
    public Dictionary<string, string> EndPortMap { get; set; }
}

[Serializable]
public class ControlSystemProperties : PropertiesBase<ControlSystemProperties>
{
    public bool EnableAutoTagGeneration { get; set; }
    public FSharpOption<string> TagPrefix { get; set; }
    public string TagNamingFormat { get; set; }
    public string NameTransform { get; set; }
    public string TagMatchMode { get; set; }
    public bool EnableAddressValidation { get; set; }
    public bool CaseSensitiveMatching { get; set; }
    public bool EnableSafetyInterlock { get; set; }
    public bool EmergencyStopEnabled { get; set; }
    public bool SafetyDoorCheck { get; set; }
    public bool LightCurtainCheck { get; set; }
    public bool TwoHandControl { get; set; }
    public double SafetyTimeoutSeconds { get; set; }
    public bool EnableHealthCheck { get; set; }
    public TimeSpan HealthCheckInterval { get; set; }
    public bool EnableHeartbeat { get; set; }
    public TimeSpan HeartbeatInterval { get; set; }
    public FSharpOption<string> SystemType { get; set; }
    public Dictionary<string, FBTagMapPreset> FBTagMapPresets { get; set; }
}

[Serializable]
public class ControlFlowProperties : PropertiesBase<ControlFlowProperties>
{
    public bool FlowControlEnabled { get; set; }
    public int FlowPriority { get; set; }
    /// <summary>
    /// As an FSharpOption, null here means no override is set.
    /// </summary>
    public FSharpOption<FBBaseAddressSet> BaseAddressOverride { get; set; }
}
