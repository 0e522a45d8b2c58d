/*
 * Defines serializable, mutable data records for an operator panel: lamps, gauges, screen layout,
 * a navigation tree, operation log entries and a system-state snapshot. The classes only hold
 * public settable properties with no validation, so callers must keep values consistent. Optional
 * fields use FSharpOption, whose None is null at runtime, so check for null before reading Value.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>HMIランプ</summary>
[Serializable]
public class HMILamp
{
    public Guid LampId { get; set; }
    public string Label { get; set; }
    public FSharpOption<Guid> TargetId { get; set; }
    public OperationLevel TargetLevel { get; set; }
    public LampColor Color { get; set; }
    public bool IsBlinking { get; set; }
    /// <summary>
    /// Stored separately from IsBlinking; nothing here links the two or rejects a zero or negative
    /// interval.
    /// </summary>
    public int BlinkIntervalMs { get; set; }
    public FSharpOption<string> Tooltip { get; set; }
}

/// <summary>HMIゲージ</summary>
[Serializable]
public class HMIGauge
{
    public Guid GaugeId { get; set; }
    public string Label { get; set; }
    public FSharpOption<string> Unit { get; set; }
    /// <summary>
    /// Nothing here keeps MinValue below MaxValue, CurrentValue inside that range, or the
    /// thresholds within it.
    /// </summary>
    public double MinValue { get; set; }
    public double MaxValue { get; set; }
    public double CurrentValue { get; set; }
    public FSharpOption<double> WarningThreshold { get; set; }
    public FSharpOption<double> ErrorThreshold { get; set; }
    public string GaugeType { get; set; }
}

/// <summary>画面レイアウト設定</summary>
[Serializable]
public class ScreenLayout
{
    public Guid ScreenId { get; set; }
    public string ScreenName { get; set; }
    public HMILayoutType LayoutType { get; set; }
    /// <summary>
    /// Columns and Rows are plain ints with no lower bound enforced.
    /// </summary>
    public int Columns { get; set; }
    public int Rows { get; set; }
    public HMITheme Theme { get; set; }
    public bool ShowHeader { get; set; }
    public bool ShowFooter { get; set; }
    public bool ShowSidebar { get; set; }
}

/// <summary>ナビゲーション項目</summary>
[Serializable]
public class NavigationItem
{
    public Guid ItemId { get; set; }
    public string Label { get; set; }
    public FSharpOption<string> Icon { get; set; }
    public string Route { get; set; }
    public FSharpOption<OperationLevel> TargetLevel { get; set; }
    public PermissionLevel RequiredPermission { get; set; }
    /// <summary>
    /// Children makes items a tree; with no initializer it defaults to null, so a leaf may be null
    /// or an empty array.
    /// </summary>
    public NavigationItem[] Children { get; set; }
    public bool IsVisible { get; set; }
}

/// <summary>操作ログ</summary>
[Serializable]
public class OperationLog
{
    public Guid LogId { get; set; }
    /// <summary>
    /// The DateTimeKind is not fixed here, so whoever fills it decides local or UTC.
    /// </summary>
    public DateTime Timestamp { get; set; }
    public string UserId { get; set; }
    public string UserName { get; set; }
    public string OperationType { get; set; }
    public FSharpOption<Guid> TargetId { get; set; }
    public string TargetName { get; set; }
    public OperationLevel OperationLevel { get; set; }
    public bool Success { get; set; }
    public FSharpOption<string> ErrorMessage { get; set; }
}

/// <summary>HMIスナップショット</summary>
[Serializable]
public class HMIStateSnapshot
{
    public DateTime Timestamp { get; set; }
    public string SystemState { get; set; }
    /// <summary>
    /// These arrays default to null when never assigned.
    /// </summary>
    public Guid[] ActiveFlows { get; set; }
    public Guid[] ActiveWorks { get; set; }
    public int AlarmCount { get; set; }
    /// <summary>
    /// Nothing here keeps CriticalAlarmCount at or below AlarmCount.
    /// </summary>
    public int CriticalAlarmCount { get; set; }
    public FSharpOption<double> CurrentCycleTime { get; set; }
}
