/*
 * Declares plain mutable holders for statistics, performance figures, call tracking, runtime
 * samples, trend points and signal thresholds; none of these types has logic of its own. Optional
 * values use F# option types, where a null reference is F#'s None, so an unset property reads as
 * an absent value.
 */
using System;
using System.Collections.Concurrent;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    public class IncrementalStatsResult
    {
        public double Count { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
        /// <summary>
        /// Min and Max stay null (None) until something assigns Some value, unlike the numeric
        /// fields, which default to zero.
        /// </summary>
        public FSharpOption<double>? Min { get; set; }
        public FSharpOption<double>? Max { get; set; }
        public double Sum { get; set; }
    }

    public class PerformanceMetrics
    {
        public double TraceCount { get; set; }
        public double Throughput { get; set; }
        public double SuccessRate { get; set; }
        public double AverageDuration { get; set; }
    }

    public class CallExecutionState
    {
        public FSharpOption<DateTime>? LastTimestamp { get; set; }
        /// <summary>
        /// Starts as the empty F# list rather than null; F# lists are immutable, so recording a
        /// call means assigning a new list.
        /// </summary>
        public FSharpList<int> CallHistory { get; set; } = FSharpList<int>.Empty;
        public int TotalCalls { get; set; }
        public int SuccessfulCalls { get; set; }
    }

    public class RuntimeStatistics
    {
        public int SampleCount { get; set; }
        public double CpuTime { get; set; }
        public double ElapsedTime { get; set; }
        public int CurrentMemory { get; set; }
        public int PeakMemory { get; set; }
        public int GenerationCount { get; set; }
    }

    public class TrendPoint
    {
        public DateTime Timestamp { get; set; }
        public double Value { get; set; }
        public double Baseline { get; set; }
        public int CallIndex { get; set; }
    }

    public class SignalPolicy
    {
        /// <summary>
        /// Each threshold is optional; a null option means that bound is absent.
        /// </summary>
        public FSharpOption<double>? ExpectedActiveMin { get; set; }
        public FSharpOption<double>? ExpectedActiveMax { get; set; }
        public FSharpOption<double>? InactiveBelow { get; set; }
        public FSharpOption<int>? MinHoldMs { get; set; }
        public string HysteresisRef { get; set; } = string.Empty;
    }
}
