/*
 * Two serializable property bags hold simulation state. One is for work steps: cycle-time
 * statistics, bottleneck and buffer flags, throughput and OEE figures. The other is for calls:
 * expected and measured execution times, plus settings for a mocked API reply. Each extends its
 * common base type with itself as the type argument. Neither class has methods, so outside code
 * sets and reads every value.
 */
using System;
using Microsoft.FSharp.Core;
using Peltemex.Core;

namespace Peltemex.Core;

// =============================================================================
// 一般WorkのためのSimulationプロパティ
// =============================================================================
[Serializable]
public class SimulationWorkProperties : CommonWorkProperties<SimulationWorkProperties>
{
    // サイクルタイム計測
    public double DesignCycleTime { get; set; }                   // 設計上のサイクルタイム（理想値）
    public double ActualCycleTime { get; set; }                   // 実際のサイクルタイム（計測値）
    public double MinCycleTime { get; set; }                      // 最小サイクルタイム
    public double MaxCycleTime { get; set; }                      // 最大サイクルタイム
    /// <summary>
    /// The running sum and sum of squares, with CycleCount, give the mean and spread without
    /// keeping each sample. For cycles of 2 and 4, the sum is 6, the squares add to 20 and the
    /// count is 2, so the mean is 3. Then 20/2 − 3² = 1, so the population deviation is 1.
    /// </summary>
    public double CycleTimeSum { get; set; }                      // サイクルタイム累計
    public double CycleTimeSumOfSquares { get; set; }             // サイクルタイム二乗和
    public double CycleTimeStdDev { get; set; }                   // サイクルタイム標準偏差
    public int CycleCount { get; set; }                           // サイクル計測回数

    // TOC指標
    public bool IsBottleneck { get; set; }                        // ボトルネック工程か
    /// <summary>
    /// This is free text rather than an enum, so the five listed levels are a convention that
    /// nothing here enforces.
    /// </summary>
    public string BottleneckSeverity { get; set; }                // ボトルネック逼迫度（None, Low, Medium, High, Critical）
    public double UtilizationRate { get; set; }                   // 稼働率（0.0～1.0）

    // スループット/リードタイム指標
    public double ProcessingTimePerUnit { get; set; }             // 単位あたり処理時間
    public double SetupTime { get; set; }                         // 段取り時間
    public double TeardownTime { get; set; }                      // 後片付け時間
    public int BatchSize { get; set; }                            // 同時処理可能数（バッチサイズ）
    public int MaxParallelExecutions { get; set; }                // 最大並行実行数
    public int TotalUnitsProcessed { get; set; }                  // 処理済みユニット数（累計）
    /// <summary>
    /// FSharpOption's None is a null reference, so an unassigned rate reads as None rather than as
    /// zero units per hour.
    /// </summary>
    public FSharpOption<double> ThroughputPerHour { get; set; }   // スループット（個/時間）
    public FSharpOption<double> ThroughputPerDay { get; set; }    // スループット（個/日）

    // OEE (Overall Equipment Effectiveness) 指標
    public TimeSpan AvailableTime { get; set; }                   // 利用可能時間（計画停止除く全時間）
    public TimeSpan UsedTime { get; set; }                        // 実稼働時間（配置時間 - ダウンタイム）
    public TimeSpan ProductionTime { get; set; }                  // 生産時間（実稼働計算用）
    public TimeSpan ChangeoverTime { get; set; }                  // 切替時間
    public TimeSpan IdleTime { get; set; }                        // 停止時間（可動時間 - 生産時間）
    public TimeSpan DownTime { get; set; }                        // 停止時間（故障 + 段取り）
    public TimeSpan PlannedOperatingTime { get; set; }            // 実稼働時間（予定生産能力）
    public TimeSpan ActualOperatingTime { get; set; }             // 実稼働時間（実際の生産能力）
    public int PlannedProductionQty { get; set; }                 // 生産数（予定生産数量）
    public int ActualProductionQty { get; set; }                  // 生産数（実際の生産数量）
    public int GoodProductQty { get; set; }                       // 生産数（良品数量）
    public int DefectQty { get; set; }                            // 生産数（不良数量）
    public FSharpOption<double> Availability { get; set; }        // 可動率（稼働率）
    public FSharpOption<double> Performance { get; set; }         // 性能稼働率（速度稼働率）
    public FSharpOption<double> Quality { get; set; }             // 良品率
    /// <summary>
    /// With availability 0.9, performance 0.95 and quality 0.99, the product is about 0.846.
    /// </summary>
    public FSharpOption<double> OEE { get; set; }                 // OEE = 可動率 × 性能稼働率 × 良品率

    // OEE制約情報
    public FSharpOption<string> ConstraintType { get; set; }      // 制約のタイプ ("availability", "performance", "quality")
    public bool IsConstraining { get; set; }
    public string CurrentTocStep { get; set; }                    // 現在のTOCフェーズ（"exploit", "elevate", "core"）

    /// <summary>
    /// Drum and buffer are terms from the drum-buffer-rope scheme of the Theory of Constraints,
    /// which the TOC fields above follow. BufferSize and CurrentBufferLevel are doubles, so
    /// fractional buffer levels are possible.
    /// </summary>
    public bool IsDrum { get; set; }
    public bool HasBuffer { get; set; }
    public double BufferSize { get; set; }
    public double CurrentBufferLevel { get; set; }
}

// =============================================================================
// 一般Callのシミュレーションプロパティ
// =============================================================================
[Serializable]
public class SimulationCallProperties : CommonCallProperties<SimulationCallProperties>
{
    public CallType CallType { get; set; }                        // 呼び出し種別（Function, API, AsyncAPI等）
    /// <summary>
    /// This is in milliseconds like ApiLatencyMs, but optional, so a missing delay is told apart
    /// from a zero delay.
    /// </summary>
    public FSharpOption<int> SensorDelay { get; set; }            // Sensorレスポンスの遅延時間（ms）

    public double StandardExecutionTime { get; set; }             // 標準実行時間（期待時間）
    /// <summary>
    /// StandardExecutionTime defaults to 0, but this value stays None until assigned, so an
    /// unmeasured call is not mistaken for an instant one.
    /// </summary>
    public FSharpOption<double> ActualExecutionTime { get; set; } // 実際の実行時間（計測時間）
    public double MinExecutionTime { get; set; }                  // 最小実行時間
    public double MaxExecutionTime { get; set; }                  // 最大実行時間

    // API呼び出しシミュレーション用
    public bool SimulateApiCall { get; set; }                     // API呼び出しをシミュレートするか
    public string MockApiResponse { get; set; }                   // モックAPIレスポンス（固定）
    /// <summary>
    /// This is a plain int, so an unset code is 0 rather than any HTTP status.
    /// </summary>
    public int ApiResponseCode { get; set; }                      // APIレスポンスコード（200=成功等）
    public int ApiLatencyMs { get; set; }                         // APIレイテンシ（ms）
}
