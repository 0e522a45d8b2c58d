/*
 * Defines serializable settings for logging at three levels (system, flow and work) and a fixed
 * set of lifecycle stages. Optional values use FSharpOption, whose None is null in .NET, so an
 * unset option reads as null from C#. LifecycleStage works like an F# union with no data: nine
 * shared instances, each told apart by an integer tag that alone drives its equality, hashing,
 * ordering and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// System-wide logging switches. Out of the box nothing is written automatically, to a file or to a
/// database; the level is "Info" and logs are kept 30 days.
/// </summary>
[Serializable]
public class LoggingSystemProperties : PropertiesBase<LoggingSystemProperties>
{
    /// <summary>エンジンバージョン</summary>
    public FSharpOption<string> EngineVersion { get; set; }
    public FSharpOption<string> LangVersion { get; set; }

    /// <summary>作者</summary>
    public FSharpOption<string> Author { get; set; }

    /// <summary>日時</summary>
    public FSharpOption<DateTimeOffset> DateTime { get; set; }

    /// <summary>実装リソース識別子（IRI）</summary>
    public FSharpOption<string> IRI { get; set; }

    /// <summary>システムタイプ</summary>
    public FSharpOption<string> SystemType { get; set; }

    /// <summary>自動ロギング有効化フラグ</summary>
    public bool EnableAutoLogging { get; set; } = false;

    /// <summary>ログ出力レベル: Info, Warning, Error, Critical</summary>
    public string LogLevel { get; set; } = "Info";

    /// <summary>ファイル出力有効化</summary>
    public bool LogToFile { get; set; } = false;

    /// <summary>データベース出力有効化</summary>
    public bool LogToDatabase { get; set; } = false;

    /// <summary>ログファイルパス</summary>
    public string LogFilePath { get; set; } = "logs/";

    /// <summary>ログ保持期間（日）</summary>
    public int RetentionDays { get; set; } = 30;

    /// <summary>ユーザー定義のログタグ一覧</summary>
    public List<string> UserTags { get; set; } = [];

    /// <summary>信号タイプごとのポリシー設定</summary>
    public List<SignalPolicy> SignalPolicies { get; set; } = [];
}

/// <summary>
/// Flow-level thresholds. The defaults are a multiplier of 1.5 and at least 5 samples.
/// </summary>
[Serializable]
public class LoggingFlowProperties : PropertiesBase<LoggingFlowProperties>
{
    /// <summary>ボトルネック判定の係数（中央値に対する比率）</summary>
    public double BottleneckThresholdMultiplier { get; set; } = 1.5;

    /// <summary>統計的な判定を行うための最小サンプル数</summary>
    public int MinSampleSize { get; set; } = 5;
}

[Serializable]
public class LoggingWorkProperties : CommonWorkProperties<LoggingWorkProperties>
{
    /// <summary>経過時間</summary>
    public FSharpOption<TimeSpan> Duration { get; set; }
    /// <summary>
    /// These counters and statistics have no initializer, so they start at 0 until something sets
    /// them.
    /// </summary>
    public int GoingCount { get; set; }
    public double AverageDuration { get; set; }
    public double M2 { get; set; }
    public double StdDevDuration { get; set; }
}

/// <summary>
/// ライフサイクルの各フェーズ定義
/// </summary>
[Serializable]
public sealed class LifecycleStage : IEquatable<LifecycleStage>, IStructuralEquatable, IComparable<LifecycleStage>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The order must match the tags 0 to 8, because ToString looks up the name by tag.
    /// </summary>
    private static readonly string[] CaseNames =
    {
        "Planning", "Procurement", "Installation", "Commissioning", "Operation",
        "Maintenance", "Upgrade", "Decommission", "Retired"
    };

    /// <summary>
    /// The only state of a stage. Equality, hashing and ordering all read just this value.
    /// </summary>
    private readonly int _tag;

    /// <summary>
    /// Internal, so code in this assembly can create a stage. Any tag outside 0 to 8 has no entry
    /// in CaseNames.
    /// </summary>
    internal LifecycleStage(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Built once when the class is initialized. A separate new(4) still equals Operation, because
    /// equality compares tags, not references.
    /// </summary>
    public static LifecycleStage Planning { get; } = new(0);        // 企画設計中
    public static LifecycleStage Procurement { get; } = new(1);     // 調達中
    public static LifecycleStage Installation { get; } = new(2);    // 設置中
    public static LifecycleStage Commissioning { get; } = new(3);   // 稼働準備中
    public static LifecycleStage Operation { get; } = new(4);       // 通常稼働中
    public static LifecycleStage Maintenance { get; } = new(5);     // 保守・点検中
    public static LifecycleStage Upgrade { get; } = new(6);         // 改造・更新中
    public static LifecycleStage Decommission { get; } = new(7);    // 除却・解体中
    public static LifecycleStage Retired { get; } = new(8);         // 供用終了

    public int Tag => _tag;

    public bool IsPlanning => Tag == 0;
    public bool IsProcurement => Tag == 1;
    public bool IsInstallation => Tag == 2;
    public bool IsCommissioning => Tag == 3;
    public bool IsOperation => Tag == 4;
    public bool IsMaintenance => Tag == 5;
    public bool IsUpgrade => Tag == 6;
    public bool IsDecommission => Tag == 7;
    public bool IsRetired => Tag == 8;

    /// <summary>
    /// For example, Maintenance has tag 5 and prints as "Maintenance".
    /// </summary>
    public override string ToString() => CaseNames[_tag];

    /// <summary>
    /// Stages sort in lifecycle order. For example, Operation (4) against Installation (2) returns
    /// 2, so Operation sorts later. Null sorts before any stage.
    /// </summary>
    public int CompareTo(LifecycleStage obj)
    {
        if (obj is null)
        {
            return 1;
        }
        return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// A null argument casts to null and returns 1. Any other type fails the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((LifecycleStage)obj);

    /// <summary>
    /// The comparer is ignored, so ordering is always by tag.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((LifecycleStage)obj);

    /// <summary>
    /// The hash is the tag, which keeps it consistent with Equals.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => _tag;

    /// <summary>
    /// The comparer is ignored here as well.
    /// </summary>
    public bool Equals(LifecycleStage obj, IEqualityComparer comp) => Equals(obj);

    public bool Equals(object obj, IEqualityComparer comp) => obj is LifecycleStage other && Equals(other, comp);

    /// <summary>
    /// A stage never equals null.
    /// </summary>
    public bool Equals(LifecycleStage obj) => obj is not null && _tag == obj._tag;

    public override bool Equals(object obj) => obj is LifecycleStage other && Equals(other);
}
