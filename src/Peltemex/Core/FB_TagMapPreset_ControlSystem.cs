/*
 * Defines two settings models built on PropertiesBase. One holds system-wide tag generation,
 * naming, validation, safety, health-check and heartbeat options, plus a dictionary of named
 * FBTagMapPresets. The other holds per-flow enablement, priority and an optional base-address
 * override. Optional settings use FSharpOption so that an unset value is distinct from an empty
 * one.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

// ===========================================================================
// FB_TagMapPreset — ControlSystemProperties + ControlFlowProperties
// ===========================================================================

/// <summary>
/// ControlSystem.Properties에 FBTag 자동매핑 FBTagMap 프리셋을 주입하기 위한 model.
/// None가 아닌 값만 덮어쓰며, 나머지는 기존 ControlSystem.Properties 값을 유지한다.
/// runFb 시점에 이 설정으로 QG/IG/MG/FG 태그를 생성하고 FBTagMap을 자동 구성한다.
/// </summary>
[Serializable]
public class ControlSystemProperties : PropertiesBase<ControlSystemProperties>
{
    public bool EnableAutoTagGeneration { get; set; } = true;
    /// <summary>
    /// None means no prefix has been set. This is kept apart from an empty-string prefix.
    /// </summary>
    public FSharpOption<string> TagPrefix { get; set; } = FSharpOption<string>.None;
    /// <summary>
    /// Template with ${FBInstance} and ${FBPort} placeholders. An FB instance and port pair maps to
    /// one tag name through this pattern.
    /// </summary>
    public string TagNamingFormat { get; set; } = "${FBInstance}.${FBPort}";
    public string NameTransform   { get; set; } = "toUpper";
    public string TagMatchMode    { get; set; } = "exact";

    public bool   EnableAddressValidation { get; set; } = false;
    public bool   CaseSensitiveMatching   { get; set; } = false;

    public bool   EnableSafetyInterlock  { get; set; } = false;
    public bool   EmergencyStopEnabled   { get; set; } = false;
    public bool   SafetyDoorCheck        { get; set; } = false;
    public bool   LightCurtainCheck      { get; set; } = false;
    public bool   TwoHandControl         { get; set; } = false;
    /// <summary>
    /// Plain seconds as a double, so fractional values such as 0.5 are allowed. The interval
    /// settings below use TimeSpan instead.
    /// </summary>
    public double SafetyTimeoutSeconds   { get; set; } = 3.0;

    public bool     EnableHealthCheck    { get; set; } = false;
    /// <summary>
    /// The health-check interval defaults to 30 seconds. The heartbeat interval defaults to 1
    /// second, so the heartbeat runs 30 times as often by default.
    /// </summary>
    public TimeSpan HealthCheckInterval  { get; set; } = TimeSpan.FromSeconds(30.0);
    public bool     EnableHeartbeat      { get; set; } = false;
    public TimeSpan HeartbeatInterval    { get; set; } = TimeSpan.FromSeconds(1.0);
    public FSharpOption<string> SystemType { get; set; } = FSharpOption<string>.None;

    /// <summary>
    /// 선택형 FB 인스턴스 preset.
    /// FBInstance 이름으로 조회하여 사용한다.
    /// </summary>
    public Dictionary<string, FBTagMapPreset> FBTagMapPresets
    {
        get => _fbTagMapPresets;
        set => _fbTagMapPresets = value;
    }
    /// <summary>
    /// Starts as an empty dictionary with the default string comparer, so FBInstance key lookups
    /// are case-sensitive. The setter stores the given instance as is, including null.
    /// </summary>
    private Dictionary<string, FBTagMapPreset> _fbTagMapPresets = new();
}

/// <summary>
/// FB 시작 레벨의 flow 우선순위/제어 off 설정.
/// </summary>
[Serializable]
public class ControlFlowProperties : PropertiesBase<ControlFlowProperties>
{
    public bool   FlowControlEnabled  { get; set; } = true;
    public int    FlowPriority        { get; set; } = 0;
    /// <summary>
    /// None means this flow sets no base-address override of its own.
    /// </summary>
    public FSharpOption<FBBaseAddressSet> BaseAddressOverride { get; set; } = FSharpOption<FBBaseAddressSet>.None;
}
