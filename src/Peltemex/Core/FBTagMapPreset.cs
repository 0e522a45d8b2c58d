/*
 * Describes one FB tag-map preset. It holds base addresses, the address assignment rule and the
 * pattern lists that map IW, QW and MW APIs and AUX ports to FB ports. It also holds ports the
 * defaults must not overwrite and an old-to-new EndPort map. Collections start empty and never
 * null, and addresses start from FBBaseAddressSet.Default.
 */
using System;
using System.Collections.Generic;

namespace Peltemex.Core;

// ===========================================================================
// FB_TagMapPreset — FBTagMapPreset 본체
// ===========================================================================

/// <summary>
/// FBTagMap/FlowControl preset 모델.
/// ControlSystem.Properties와 분리된 non-intrusive wrapper 형태로 유지.
/// </summary>
[Serializable]
public class FBTagMapPreset
{
    /// <summary>
    /// The name starts as an empty string until one is assigned.
    /// </summary>
    public string FBTagMapName { get; set; } = "";
    /// <summary>
    /// Base addresses start from FBBaseAddressSet.Default unless the preset supplies its own.
    /// </summary>
    public FBBaseAddressSet BaseAddresses { get; set; } = FBBaseAddressSet.Default;

    /// <summary>연속 block 주소를 부여할지, manual 주소를 허용할지.</summary>
    public AddressAssignRule AddressRule { get; set; } = AddressAssignRule.Contiguous;

    /// <summary>Aux AD/DA port와 실제 FB port 사이의 매핑.</summary>
    public List<AuxPortMapEntry> AuxPortMap { get; set; } = [];

    /// <summary>IW api → IW FB port 변환 규칙.</summary>
    public List<SignalPatternEntry> IwPatterns { get; set; } = [];
    /// <summary>QW api → QW FB port 변환 규칙.</summary>
    public List<SignalPatternEntry> QwPatterns { get; set; } = [];
    /// <summary>MW api → MW FB port 변환 규칙.</summary>
    public List<SignalPatternEntry> MwPatterns { get; set; } = [];

    /// <summary>FB 인스턴스가 OPERATION_MODE FB 타입인지 여부.</summary>
    public bool IsOperationModeFb { get; set; } = false;

    /// <summary>기본 mapping으로 덮어쓸 수 없는 FB port 목록.</summary>
    public List<string> SkippedFBPorts { get; set; } = [];

    /// <summary>FB별 endport 치환 map: 구 EndPort→신 EndPort.</summary>
    public Dictionary<string, string> EndPortMap { get; set; } = new();
}
