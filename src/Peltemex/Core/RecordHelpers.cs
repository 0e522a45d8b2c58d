/*
 * Field-level tie-breakers and hashes for records and unions defined elsewhere in this namespace.
 * A record's own CompareTo settles its first key or two inline and then calls a Rest helper here
 * for the remaining fields. Each comparer-free wrapper passes FSharp.Core's GenericComparer and
 * null for the Unit placeholder to its WithComparer twin. The private Cmp, Hash and Eq wrappers
 * send each field through FSharp.Core's generic primitives, so the comparer a caller supplies also
 * governs nested values. The union helpers first reduce a case to its payload through CaseItem,
 * and all hashes are folded through RecordSupport.Mix.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Field-by-field comparison, equality and hash helpers that record and union types in this part
/// delegate to. Fields are taken in declaration order for comparison and equality, and folded in
/// reverse order for hashes, the way F# records do it.
/// </summary>
internal static class RecordHelpers
{
    /// <summary>
    /// Orders two field values with FSharp.Core's generic comparison, using the comparer handed
    /// down, so nested records, unions and NaN follow that comparer rather than a fixed rule.
    /// </summary>
    private static int Cmp<T>(IComparer comp, T x, T y) => LanguagePrimitives.GenericComparisonWithComparer(comp, x, y);

    private static int Hash<T>(IEqualityComparer comp, T x) => LanguagePrimitives.GenericHashWithComparer(comp, x);

    private static bool Eq<T>(IEqualityComparer comp, T x, T y) => LanguagePrimitives.GenericEqualityWithComparer(comp, x, y);

    /// <summary>
    /// ER equality from FSharp.Core treats NaN as equal to NaN, unlike the comparer-based Eq above;
    /// EqualsErrorLogEvent relies on this for its structural fields.
    /// </summary>
    private static bool EqER<T>(T x, T y) => LanguagePrimitives.GenericEqualityER(x, y);

    /// <summary>Every field in order: TagName, PreviousValue, CurrentValue, LastUpdateTime, EdgeType.</summary>
    internal static int CompareTagEdgeState(TagEdgeState x, TagEdgeState y, Unit _)
    {
        // CompareOrdinal compares UTF-16 code units, so the order does not depend on culture; a
        // null name sorts before any non-null name.
        int r = string.CompareOrdinal(x._tagName, y._tagName);
        if (r != 0) return r;
        r = string.CompareOrdinal(x._previousValue, y._previousValue);
        if (r != 0) return r;
        r = string.CompareOrdinal(x._currentValue, y._currentValue);
        if (r != 0) return r;
        // DateTime.Compare uses ticks only, so two times that differ only in Kind tie here and the
        // edge type decides.
        r = DateTime.Compare(x._lastUpdateTime, y._lastUpdateTime);
        if (r != 0) return r;
        // The edge type is compared by its numeric value, not by name, so its member values set
        // the order.
        return RecordSupport.CompareInt((int)x._edgeType, (int)y._edgeType);
    }

    /// <summary>The fields after the two names: State, StartedAt, ElapsedMs, Progress.</summary>
    internal static int CompareRunningCallInfoRestWithComparer(IComparer comp, RunningCallInfo x, RunningCallInfo y, Unit _)
    {
        // State is compared by its numeric value first, so it outranks StartedAt, ElapsedMs and
        // Progress.
        int r = RecordSupport.CompareInt((int)x._state, (int)y._state);
        if (r != 0) return r;
        r = Cmp(comp, x._startedAt, y._startedAt);
        if (r != 0) return r;
        r = Cmp(comp, x._elapsedMs, y._elapsedMs);
        if (r != 0) return r;
        return Cmp(comp, x._progress, y._progress);
    }

    /// <summary>
    /// Supplies GenericComparer and a null Unit, so StartedAt, ElapsedMs and Progress are ordered
    /// by FSharp.Core's default rules.
    /// </summary>
    internal static int CompareRunningCallInfoRest(RunningCallInfo x, RunningCallInfo y, Unit _) =>
        CompareRunningCallInfoRestWithComparer(LanguagePrimitives.GenericComparer, x, y, null);

    /// <summary>The fields after GoingTime and Average: StdDev, SessionCount, BaseCount, TotalCount.</summary>
    internal static int CompareRuntimeStatisticsRestWithComparer(IComparer comp, RuntimeStatistics x, RuntimeStatistics y, Unit _)
    {
        // StdDev goes through the caller's comparer, while the three counts are plain ints
        // compared through RecordSupport.CompareInt and ignore that comparer.
        int r = Cmp(comp, x._stdDev, y._stdDev);
        if (r != 0) return r;
        r = RecordSupport.CompareInt(x._sessionCount, y._sessionCount);
        if (r != 0) return r;
        r = RecordSupport.CompareInt(x._baseCount, y._baseCount);
        if (r != 0) return r;
        return RecordSupport.CompareInt(x._totalCount, y._totalCount);
    }

    internal static int CompareRuntimeStatisticsRest(RuntimeStatistics x, RuntimeStatistics y, Unit _) =>
        CompareRuntimeStatisticsRestWithComparer(LanguagePrimitives.GenericComparer, x, y, null);

    /// <summary>
    /// Equality as F# records define it: NaN equals NaN here. A null other is unequal.
    /// </summary>
    internal static bool EqualsRuntimeStatistics(RuntimeStatistics x, RuntimeStatistics y, Unit _) =>
        y != null
        && x._goingTime == y._goingTime
        && x._average.Equals(y._average)
        && x._stdDev.Equals(y._stdDev)
        && x._sessionCount == y._sessionCount
        && x._baseCount == y._baseCount
        && x._totalCount == y._totalCount;

    /// <summary>The fields after Time: Average, StdDev, SampleCount.</summary>
    internal static int CompareTrendPointRestWithComparer(IComparer comp, TrendPoint x, TrendPoint y, Unit _)
    {
        // Example: with equal Time, Average 4.0 against 3.5 gives a positive result here, and
        // SampleCount is never read.
        int r = Cmp(comp, x._average, y._average);
        if (r != 0) return r;
        r = Cmp(comp, x._stdDev, y._stdDev);
        if (r != 0) return r;
        return RecordSupport.CompareInt(x._sampleCount, y._sampleCount);
    }

    internal static int CompareTrendPointRest(TrendPoint x, TrendPoint y, Unit _) =>
        CompareTrendPointRestWithComparer(LanguagePrimitives.GenericComparer, x, y, null);

    /// <summary>
    /// Starts from h = 0 and folds TagValue first and Timestamp last, the reverse of the order the
    /// Equals helpers check. Severity adds its integer value. A null ErrorText or ErrorCode adds 0,
    /// and both strings use string.GetHashCode rather than comp.
    /// </summary>
    internal static int HashErrorLogEvent(IEqualityComparer comp, ErrorLogEvent x, Unit _)
    {
        int h = 0;
        h = RecordSupport.Mix(h, Hash(comp, x._tagValue));
        h = RecordSupport.Mix(h, Hash(comp, x._tagAddress));
        h = RecordSupport.Mix(h, (int)x._severity);
        h = RecordSupport.Mix(h, x._errorText == null ? 0 : x._errorText.GetHashCode());
        h = RecordSupport.Mix(h, x._errorCode == null ? 0 : x._errorCode.GetHashCode());
        h = RecordSupport.Mix(h, Hash(comp, x._deviceName));
        h = RecordSupport.Mix(h, Hash(comp, x._workName));
        h = RecordSupport.Mix(h, Hash(comp, x._callName));
        return RecordSupport.Mix(h, x._timestamp.GetHashCode());
    }

    /// <summary>
    /// Timestamp is checked first, and &amp;&amp; stops at the first mismatch. The name and tag
    /// fields use comp, while ErrorCode and ErrorText use the static ordinal string.Equals, which
    /// treats two nulls as equal.
    /// </summary>
    internal static bool EqualsErrorLogEventWithComparer(ErrorLogEvent x, ErrorLogEvent y, IEqualityComparer comp, Unit _) =>
        y != null
        && DateTime.Equals(x._timestamp, y._timestamp)
        && Eq(comp, x._callName, y._callName)
        && Eq(comp, x._workName, y._workName)
        && Eq(comp, x._deviceName, y._deviceName)
        && string.Equals(x._errorCode, y._errorCode)
        && string.Equals(x._errorText, y._errorText)
        && x._severity == y._severity
        && Eq(comp, x._tagAddress, y._tagAddress)
        && Eq(comp, x._tagValue, y._tagValue);

    /// <summary>
    /// Same field order as the comparer overload, but the structural fields use ER equality, so any
    /// NaN reached inside them equals NaN.
    /// </summary>
    internal static bool EqualsErrorLogEvent(ErrorLogEvent x, ErrorLogEvent y, Unit _) =>
        y != null
        && DateTime.Equals(x._timestamp, y._timestamp)
        && EqER(x._callName, y._callName)
        && EqER(x._workName, y._workName)
        && EqER(x._deviceName, y._deviceName)
        && string.Equals(x._errorCode, y._errorCode)
        && string.Equals(x._errorText, y._errorText)
        && x._severity == y._severity
        && EqER(x._tagAddress, y._tagAddress)
        && EqER(x._tagValue, y._tagValue);

    /// <summary>
    /// Unwraps the payload of each of the eight cases as object. A case not listed yields null.
    /// </summary>
    private static object CaseItem(SystemSubmodelProperty p) => p switch
    {
        SystemSubmodelProperty.SimulationSystem c => c.Item,
        SystemSubmodelProperty.ControlSystem c => c.Item,
        SystemSubmodelProperty.MonitoringSystem c => c.Item,
        SystemSubmodelProperty.LoggingSystem c => c.Item,
        SystemSubmodelProperty.MaintenanceSystem c => c.Item,
        SystemSubmodelProperty.HmiSystem c => c.Item,
        SystemSubmodelProperty.QualitySystem c => c.Item,
        SystemSubmodelProperty.CostAnalysisSystem c => c.Item,
        _ => null
    };

    private static object CaseItem(FlowSubmodelProperty p) => p switch
    {
        FlowSubmodelProperty.SimulationFlow c => c.Item,
        FlowSubmodelProperty.ControlFlow c => c.Item,
        FlowSubmodelProperty.MonitoringFlow c => c.Item,
        FlowSubmodelProperty.LoggingFlow c => c.Item,
        FlowSubmodelProperty.MaintenanceFlow c => c.Item,
        FlowSubmodelProperty.HmiFlow c => c.Item,
        FlowSubmodelProperty.QualityFlow c => c.Item,
        FlowSubmodelProperty.CostAnalysisFlow c => c.Item,
        _ => null
    };

    /// <summary>The tag is folded into the item's hash, as WorkSubmodelProperty does.</summary>
    internal static int HashSystemSubmodelProperty(IEqualityComparer comp, SystemSubmodelProperty x, Unit _) =>
        RecordSupport.Mix(x.Tag, Hash(comp, CaseItem(x)));

    internal static bool EqualsSystemSubmodelPropertyWithComparer(SystemSubmodelProperty x, SystemSubmodelProperty y, IEqualityComparer comp, Unit _) =>
        Eq(comp, CaseItem(x), CaseItem(y));

    /// <summary>
    /// object.Equals is true when both payloads are null, false when only one is, and otherwise
    /// defers to the payload's own Equals.
    /// </summary>
    internal static bool EqualsSystemSubmodelProperty(SystemSubmodelProperty x, SystemSubmodelProperty y, Unit _) =>
        object.Equals(CaseItem(x), CaseItem(y));

    /// <summary>
    /// Mirrors the System helpers above for the eight Flow cases: the case tag seeds the mix and
    /// the payload hash comes from comp.
    /// </summary>
    internal static int HashFlowSubmodelProperty(IEqualityComparer comp, FlowSubmodelProperty x, Unit _) =>
        RecordSupport.Mix(x.Tag, Hash(comp, CaseItem(x)));

    internal static bool EqualsFlowSubmodelPropertyWithComparer(FlowSubmodelProperty x, FlowSubmodelProperty y, IEqualityComparer comp, Unit _) =>
        Eq(comp, CaseItem(x), CaseItem(y));

    internal static bool EqualsFlowSubmodelProperty(FlowSubmodelProperty x, FlowSubmodelProperty y, Unit _) =>
        object.Equals(CaseItem(x), CaseItem(y));
}
