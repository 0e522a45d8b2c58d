/*
 * Mutable, serializable data holders for HMI lamps, gauges, screen layouts, navigation entries,
 * operation log entries and state snapshots. None of them has behavior or validation: every
 * property is a plain auto-property, and optional values use F# option types from FSharp.Core.
 * NavigationItem contains itself through Children, forming a tree.
 */
namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class HMILamp
    {
        public System.Guid LampId { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Optional, so a lamp can exist without pointing at any target.
        /// </summary>
        public FSharpOption<System.Guid> TargetId { get; set; }
        public OperationLevel TargetLevel { get; set; }
        public LampColor Color { get; set; }
        public bool IsBlinking { get; set; }
        /// <summary>
        /// Nothing here links this interval to IsBlinking; it keeps its value whether or not the
        /// lamp blinks.
        /// </summary>
        public int BlinkIntervalMs { get; set; }
        public FSharpOption<string> Tooltip { get; set; }
    }
}

namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class HMIGauge
    {
        public System.Guid GaugeId { get; set; }
        public string Label { get; set; }
        public FSharpOption<string> Unit { get; set; }
        /// <summary>
        /// Nothing enforces MinValue &lt;= CurrentValue &lt;= MaxValue or any ordering of the two
        /// thresholds, so consumers must check the range themselves.
        /// </summary>
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double CurrentValue { get; set; }
        public FSharpOption<double> WarningThreshold { get; set; }
        public FSharpOption<double> ErrorThreshold { get; set; }
        /// <summary>
        /// A free-form string rather than an enum, so any text is accepted.
        /// </summary>
        public string GaugeType { get; set; }
    }
}

namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class ScreenLayout
    {
        public System.Guid ScreenId { get; set; }
        public string ScreenName { get; set; }
        public HMILayoutType LayoutType { get; set; }
        /// <summary>
        /// Columns and Rows have no range check, so zero or negative counts are stored as given.
        /// </summary>
        public int Columns { get; set; }
        public int Rows { get; set; }
        public HMITheme Theme { get; set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowSidebar { get; set; }
    }
}

namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class NavigationItem
    {
        public System.Guid ItemId { get; set; }
        public string Label { get; set; }
        public FSharpOption<string> Icon { get; set; }
        public string Route { get; set; }
        public FSharpOption<OperationLevel> TargetLevel { get; set; }
        public PermissionLevel RequiredPermission { get; set; }
        /// <summary>
        /// With no initializer, Children stays null until set, and the nesting has no depth limit,
        /// so code that walks the tree must handle null arrays.
        /// </summary>
        public NavigationItem[] Children { get; set; }
        public bool IsVisible { get; set; }
    }
}

namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class OperationLog
    {
        public System.Guid LogId { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string OperationType { get; set; }
        public FSharpOption<System.Guid> TargetId { get; set; }
        public string TargetName { get; set; }
        public OperationLevel OperationLevel { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// Nothing ties ErrorMessage to Success, so either combination can be stored.
        /// </summary>
        public FSharpOption<string> ErrorMessage { get; set; }
    }
}

namespace Peltemex.Core
{
    using System;
    using Microsoft.FSharp.Core;

    [Serializable]
    public class HMIStateSnapshot
    {
        public System.DateTime Timestamp { get; set; }
        public string SystemState { get; set; }
        public System.Guid[] ActiveFlows { get; set; }
        public System.Guid[] ActiveWorks { get; set; }
        /// <summary>
        /// Nothing keeps CriticalAlarmCount at or below AlarmCount.
        /// </summary>
        public int AlarmCount { get; set; }
        public int CriticalAlarmCount { get; set; }
        public FSharpOption<double> CurrentCycleTime { get; set; }
    }
}
