/*
 * Holds the parsed input-expression tree and the two entry types that FBTagMapPreset lists per
 * port. Signal pattern entries and AUX map entries can each carry an optional FbInputExpr
 * condition. Every member starts non-null.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

// ===========================================================================
// FB_TagMapPreset — 입력 모델
// ===========================================================================

/// <summary>
/// FBTagMapPreset 정의 파일에서 FB_API() 호출의 FB가 아닌 3번째 인자
/// (Input/EndPort 런타임 표현식) 파서 결과.
/// </summary>
[Serializable]
public class FbInputExpr
{
    public FbInputExprKind Kind { get; set; }
    public string Symbol { get; set; } = "";
    /// <summary>
    /// Child nodes make the expression a tree. A leaf keeps the empty list rather than null.
    /// </summary>
    public List<FbInputExpr> Children { get; set; } = [];
}

/// <summary>
/// AutoPatternRule 또는 FBTagMapPreset.{IwPatterns|QwPatterns|MwPatterns} 단일 항목.
/// </summary>
[Serializable]
public class SignalPatternEntry
{
    public string  ApiName           { get; set; } = "";
    public string  Pattern           { get; set; } = "";
    public string  TargetFBPort      { get; set; } = "";
    public bool    SkipAddressAlloc  { get; set; } = false;
    public bool    IsSpare           { get; set; } = false;
    /// <summary>
    /// None means the entry carries no pre-FB condition. Some wraps a parsed expression tree.
    /// </summary>
    public FSharpOption<FbInputExpr> PreFbCondition { get; set; } = FSharpOption<FbInputExpr>.None;
    public string  UserDataType      { get; set; } = "";
}

/// <summary>
/// AUX 변환/조건 매핑 단일 항목.
/// </summary>
[Serializable]
public class AuxPortMapEntry
{
    public string ApiName     { get; set; } = "";
    public string TargetFBPort { get; set; } = "";
    public string Kind        { get; set; } = "";
    /// <summary>
    /// Defaults to the literal text "None", unlike the other string fields here, which start as
    /// empty strings.
    /// </summary>
    public string AuxKind     { get; set; } = "None";
    public FSharpOption<FbInputExpr> Condition { get; set; } = FSharpOption<FbInputExpr>.None;
}
