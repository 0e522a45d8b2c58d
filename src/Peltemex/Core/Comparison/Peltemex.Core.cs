/*
 * Defines ordering, hashing and equality for call state transition events, tag edge states,
 * running call and work info, flow current states and kanban items. Each compare method walks a
 * fixed chain of fields and returns the first nonzero result, so earlier fields dominate and later
 * ones only break ties. The two Rest methods resume a chain from a result n that their caller
 * computed on earlier fields. The WithComparer variants pass a caller-supplied IComparer into the
 * option, list and NaN comparisons, where the plain ones use LanguagePrimitives.GenericComparer.
 * The hash methods fold fields with a shift-and-add step, and equalsKanbanItem checks the same
 * fields as hashKanbanItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Comparison
{
    internal static class RecordComparison
    {
        /// <summary>
        /// Continues a comparison begun by the caller. A nonzero n passes straight through, and
        /// only a zero n falls into the field chain.
        /// </summary>
        internal static int compareCallStateTransitionEventRest(

          CallStateTransitionEvent @this,

          CallStateTransitionEvent obj,

          int n,

          Unit unitVar)
        {
            // For example n = -3 is returned as -3, with no normalizing to -1, and none of the
            // fields below are read.
            if (n != 0)
            {
                return n;
            }
            else
            {
                // Enum-like fields are turned into exactly -1, 0 or 1 by (greater - less). For
                // instance, if this state is above the other, greater = 1 and less = 0, so the
                // result is 1.
                Status4 state = @this.FSharpState;
                Status4 otherState = obj.FSharpState;
                int greater = (state > otherState) ? 1 : 0;
                int less = (state < otherState) ? 1 : 0;
                int stateOrder = greater - less;
                // Each step returns on either sign and falls through only on 0. That gives a
                // lexicographic order: FSharpState, then externalState, then timestamp, then
                // travelTime.
                if (stateOrder < 0)
                {
                    return stateOrder;
                }
                else
                {
                    if (stateOrder > 0)
                    {
                        return stateOrder;
                    }
                    else
                    {
                        // The state, otherState and less locals are reused for externalState. Each
                        // is reassigned before it is read, so nothing from the FSharpState step
                        // carries into this result.
                        state = @this.externalState;
                        otherState = obj.externalState;
                        int externalGreater = (state > otherState) ? 1 : 0;
                        less = ((state < otherState) ? 1 : 0);
                        int externalOrder = externalGreater - less;
                        if (externalOrder < 0)
                        {
                            return externalOrder;
                        }
                        else
                        {
                            if (externalOrder > 0)
                            {
                                return externalOrder;
                            }
                            else
                            {
                                // DateTime.Compare looks only at tick counts and ignores Kind. A
                                // UTC and a local timestamp with the same ticks therefore count as
                                // equal here and fall through to travelTime.
                                int timeOrder = DateTime.Compare(@this.timestamp, obj.timestamp);
                                if (timeOrder < 0)
                                {
                                    return timeOrder;
                                }
                                else
                                {
                                    if (timeOrder > 0)
                                    {
                                        return timeOrder;
                                    }
                                    else
                                    {
                                        // Final tiebreak on the optional travel time using the
                                        // default generic comparer. A None option (held as null)
                                        // sorts before any Some, and two Some values compare by
                                        // their doubles.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, @this.travelTime, obj.travelTime);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Compares two events from fromState onward, then FSharpState, externalState, timestamp
        /// and travelTime. Unlike compareCallStateTransitionEventRest, it takes no earlier result
        /// n. comp reaches only the final travelTime comparison; the enum and DateTime steps never
        /// use it.
        /// </summary>
        internal static int compareCallStateTransitionEventWithComparer(

          IComparer comp,

          CallStateTransitionEvent @this,

          CallStateTransitionEvent objTemp,

          Unit unitVar)
        {
            // string.CompareOrdinal compares UTF-16 code units, so case matters: "B" sorts before
            // "a" because 66 < 97. A null fromState sorts before any non-null one. The result can
            // be any negative or positive int and is returned without normalizing.
            int fromOrder = string.CompareOrdinal(@this.fromState, objTemp.fromState);
            if (fromOrder < 0)
            {
                return fromOrder;
            }
            else
            {
                if (fromOrder > 0)
                {
                    return fromOrder;
                }
                else
                {
                    // After fromState ties, the remaining steps mirror
                    // compareCallStateTransitionEventRest field for field, each returning -1, 0 or
                    // 1 for the state fields.
                    Status4 state = @this.FSharpState;
                    Status4 otherState = objTemp.FSharpState;
                    int greater = (state > otherState) ? 1 : 0;
                    int less = (state < otherState) ? 1 : 0;
                    int stateOrder = greater - less;
                    if (stateOrder < 0)
                    {
                        return stateOrder;
                    }
                    else
                    {
                        if (stateOrder > 0)
                        {
                            return stateOrder;
                        }
                        else
                        {
                            // Here fresh externalGreater and externalLess locals are used, but the
                            // mapping to -1, 0 or 1 is the same as for FSharpState.
                            state = @this.externalState;
                            otherState = objTemp.externalState;
                            int externalGreater = (state > otherState) ? 1 : 0;
                            int externalLess = (state < otherState) ? 1 : 0;
                            int externalOrder = externalGreater - externalLess;
                            if (externalOrder < 0)
                            {
                                return externalOrder;
                            }
                            else
                            {
                                if (externalOrder > 0)
                                {
                                    return externalOrder;
                                }
                                else
                                {
                                    // Only timestamps with identical ticks reach the travelTime
                                    // step.
                                    int timeOrder = DateTime.Compare(@this.timestamp, objTemp.timestamp);
                                    if (timeOrder < 0)
                                    {
                                        return timeOrder;
                                    }
                                    else
                                    {
                                        if (timeOrder > 0)
                                        {
                                            return timeOrder;
                                        }
                                        else
                                        {
                                            // The caller's comp decides how the two optional
                                            // travel times compare, so a custom comparer can order
                                            // them differently from the GenericComparer used in
                                            // the Rest method.
                                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, @this.travelTime, objTemp.travelTime);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders edge states by flowClass, fromTag and toTag (all ordinal), then useDate, then
        /// edgeType. For example, two states with equal flowClass and fromTag but toTag "A1" and
        /// "B0" return a negative value at the toTag step, without looking at the dates.
        /// </summary>
        internal static int compareTagEdgeState(

          TagEdgeState @this,

          TagEdgeState obj,

          Unit unitVar)
        {
            // Ordinal comparison: a null flowClass sorts first, and values that differ only in
            // case are not equal.
            int flowOrder = string.CompareOrdinal(@this.flowClass, obj.flowClass);
            if (flowOrder < 0)
            {
                return flowOrder;
            }
            else
            {
                if (flowOrder > 0)
                {
                    return flowOrder;
                }
                else
                {
                    // fromTag is reached only when flowClass ties, so it orders states within one
                    // flow class.
                    int fromOrder = string.CompareOrdinal(@this.fromTag, obj.fromTag);
                    if (fromOrder < 0)
                    {
                        return fromOrder;
                    }
                    else
                    {
                        if (fromOrder > 0)
                        {
                            return fromOrder;
                        }
                        else
                        {
                            // toTag breaks ties between states with the same flowClass and
                            // fromTag.
                            int toOrder = string.CompareOrdinal(@this.toTag, obj.toTag);
                            if (toOrder < 0)
                            {
                                return toOrder;
                            }
                            else
                            {
                                if (toOrder > 0)
                                {
                                    return toOrder;
                                }
                                else
                                {
                                    // Dates compare by ticks only, so only identical tick counts
                                    // reach the edgeType step.
                                    int dateOrder = DateTime.Compare(@this.useDate, obj.useDate);
                                    if (dateOrder < 0)
                                    {
                                        return dateOrder;
                                    }
                                    else
                                    {
                                        if (dateOrder > 0)
                                        {
                                            return dateOrder;
                                        }
                                        else
                                        {
                                            // Last tiebreak: edgeType is mapped to -1, 0 or 1. A
                                            // result of 0 here means all five compared fields
                                            // matched.
                                            EdgeType edgeType = @this.edgeType;
                                            EdgeType edgeType2 = obj.edgeType;
                                            int greater = (edgeType > edgeType2) ? 1 : 0;
                                            int less = (edgeType < edgeType2) ? 1 : 0;
                                            int edgeOrder = greater - less;
                                            return edgeOrder;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the same fields in the same order as compareTagEdgeState and takes no comparer
        /// argument, so for any pair it returns the same value as that method.
        /// </summary>
        internal static int compareTagEdgeStateWithComparer(

          TagEdgeState @this,

          TagEdgeState objTemp,

          Unit unitVar)
        {
            // The same ordinal rules as in compareTagEdgeState apply: case-sensitive, with null
            // first.
            int flowOrder = string.CompareOrdinal(@this.flowClass, objTemp.flowClass);
            if (flowOrder < 0)
            {
                return flowOrder;
            }
            else
            {
                if (flowOrder > 0)
                {
                    return flowOrder;
                }
                else
                {
                    // Reached only when flowClass is ordinally equal.
                    int fromOrder = string.CompareOrdinal(@this.fromTag, objTemp.fromTag);
                    if (fromOrder < 0)
                    {
                        return fromOrder;
                    }
                    else
                    {
                        if (fromOrder > 0)
                        {
                            return fromOrder;
                        }
                        else
                        {
                            int toOrder = string.CompareOrdinal(@this.toTag, objTemp.toTag);
                            if (toOrder < 0)
                            {
                                return toOrder;
                            }
                            else
                            {
                                if (toOrder > 0)
                                {
                                    return toOrder;
                                }
                                else
                                {
                                    // Tick-only date comparison, as in the plain method.
                                    int dateOrder = DateTime.Compare(@this.useDate, objTemp.useDate);
                                    if (dateOrder < 0)
                                    {
                                        return dateOrder;
                                    }
                                    else
                                    {
                                        if (dateOrder > 0)
                                        {
                                            return dateOrder;
                                        }
                                        else
                                        {
                                            // edgeType gives -1, 0 or 1, so 0 means every field
                                            // tied.
                                            EdgeType edgeType = @this.edgeType;
                                            EdgeType edgeType2 = objTemp.edgeType;
                                            int greater = (edgeType > edgeType2) ? 1 : 0;
                                            int less = (edgeType < edgeType2) ? 1 : 0;
                                            int edgeOrder = greater - less;
                                            return edgeOrder;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders running calls by currentNodeStatus, then the optional arrivedAt, then the
        /// optional estimatedRemainingTravelSec, then traySequence. The options are compared with
        /// GenericComparer.
        /// </summary>
        internal static int compareRunningCallInfo(

          RunningCallInfo @this,

          RunningCallInfo obj,

          Unit unitVar)
        {
            // The status is reduced to -1, 0 or 1. For example, a lower currentNodeStatus on @this
            // gives greater 0 and less 1, so -1 is returned at once.
            Status4 currentNodeStatus = @this.currentNodeStatus;
            Status4 currentNodeStatus2 = obj.currentNodeStatus;
            int greater = (currentNodeStatus > currentNodeStatus2) ? 1 : 0;
            int less = (currentNodeStatus < currentNodeStatus2) ? 1 : 0;
            int statusOrder = greater - less;
            if (statusOrder < 0)
            {
                return statusOrder;
            }
            else
            {
                if (statusOrder > 0)
                {
                    return statusOrder;
                }
                else
                {
                    // A missing arrivedAt (None, held as null) sorts before any Some. Two Some
                    // values compare by their DateTime.
                    int arrivedOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, @this.arrivedAt, obj.arrivedAt);
                    if (arrivedOrder < 0)
                    {
                        return arrivedOrder;
                    }
                    else
                    {
                        if (arrivedOrder > 0)
                        {
                            return arrivedOrder;
                        }
                        else
                        {
                            // Estimated remaining travel seconds break ties between calls that
                            // arrived at the same time; None again sorts before Some.
                            int remainingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, @this.estimatedRemainingTravelSec, obj.estimatedRemainingTravelSec);
                            if (remainingOrder < 0)
                            {
                                return remainingOrder;
                            }
                            else
                            {
                                if (remainingOrder > 0)
                                {
                                    return remainingOrder;
                                }
                                else
                                {
                                    // iComparer is fetched here but used only in the NaN fallback
                                    // below.
                                    IComparer iComparer = LanguagePrimitives.GenericComparer;
                                    double sequence = @this.traySequence;
                                    double sequence2 = obj.traySequence;
                                    // For ordinary doubles, one of the three explicit tests always
                                    // holds. For example, 2.0 vs 3.5 returns -1 at the first test,
                                    // and 4.0 vs 4.0 returns 0 at the third.
                                    if (sequence < sequence2)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        if (sequence > sequence2)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            if (sequence == sequence2)
                                            {
                                                return 0;
                                            }
                                            else
                                            {
                                                // Reached only when at least one value is NaN,
                                                // because every <, > and == test involving NaN is
                                                // false. The order is then left to the generic
                                                // comparer.
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(iComparer, sequence, sequence2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same field chain as compareRunningCallInfo, but comp is used for both option
        /// comparisons and for the NaN fallback. The status step does not use comp.
        /// </summary>
        internal static int compareRunningCallInfoWithComparer(

          IComparer comp,

          RunningCallInfo @this,

          RunningCallInfo objTemp,

          Unit unitVar)
        {
            // The status step is the same -1, 0 or 1 mapping as in the plain method.
            Status4 currentNodeStatus = @this.currentNodeStatus;
            Status4 currentNodeStatus2 = objTemp.currentNodeStatus;
            int greater = (currentNodeStatus > currentNodeStatus2) ? 1 : 0;
            int less = (currentNodeStatus < currentNodeStatus2) ? 1 : 0;
            int statusOrder = greater - less;
            if (statusOrder < 0)
            {
                return statusOrder;
            }
            else
            {
                if (statusOrder > 0)
                {
                    return statusOrder;
                }
                else
                {
                    // comp orders the optional arrival times; with GenericComparer this matches
                    // the plain method.
                    int arrivedOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivedAt, objTemp.arrivedAt);
                    if (arrivedOrder < 0)
                    {
                        return arrivedOrder;
                    }
                    else
                    {
                        if (arrivedOrder > 0)
                        {
                            return arrivedOrder;
                        }
                        else
                        {
                            // The optional remaining travel time is compared through comp as well.
                            int remainingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, @this.estimatedRemainingTravelSec, objTemp.estimatedRemainingTravelSec);
                            if (remainingOrder < 0)
                            {
                                return remainingOrder;
                            }
                            else
                            {
                                if (remainingOrder > 0)
                                {
                                    return remainingOrder;
                                }
                                else
                                {
                                    // Ordinary doubles are settled by the three tests below
                                    // without consulting comp.
                                    double sequence = @this.traySequence;
                                    double sequence2 = objTemp.traySequence;
                                    if (sequence < sequence2)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        if (sequence > sequence2)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            if (sequence == sequence2)
                                            {
                                                return 0;
                                            }
                                            else
                                            {
                                                // NaN case: with at least one NaN, all three tests
                                                // above fail and comp decides.
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, sequence, sequence2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Orders running works by currentNodeKey (ordinal), then the optional arrivedAt, then the
        /// optional estimatedRemainingSec, then waferNumber. The first nonzero step wins.
        /// </summary>
        internal static int compareRunningWorkInfo(

          RunningWorkInfo @this,

          RunningWorkInfo obj,

          Unit unitVar)
        {
            // Ordinal and case-sensitive: keys "n1" and "N1" differ, and a null key sorts before
            // any other.
            int nodeOrder = string.CompareOrdinal(@this.currentNodeKey, obj.currentNodeKey);
            if (nodeOrder < 0)
            {
                return nodeOrder;
            }
            else
            {
                if (nodeOrder > 0)
                {
                    return nodeOrder;
                }
                else
                {
                    // None sorts before Some, so a work with no arrival time comes first among
                    // works on the same node.
                    int arrivedOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, @this.arrivedAt, obj.arrivedAt);
                    if (arrivedOrder < 0)
                    {
                        return arrivedOrder;
                    }
                    else
                    {
                        if (arrivedOrder > 0)
                        {
                            return arrivedOrder;
                        }
                        else
                        {
                            // Remaining seconds break ties between works with the same node and
                            // arrival time.
                            int remainingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, @this.estimatedRemainingSec, obj.estimatedRemainingSec);
                            if (remainingOrder < 0)
                            {
                                return remainingOrder;
                            }
                            else
                            {
                                if (remainingOrder > 0)
                                {
                                    return remainingOrder;
                                }
                                else
                                {
                                    // Fetched for the NaN fallback only.
                                    IComparer iComparer = LanguagePrimitives.GenericComparer;
                                    double wafer = @this.waferNumber;
                                    double wafer2 = obj.waferNumber;
                                    // For example, waferNumber 1 vs 2 returns -1 here, and 3 vs 3
                                    // returns 0 at the equality test.
                                    if (wafer < wafer2)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        if (wafer > wafer2)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            if (wafer == wafer2)
                                            {
                                                return 0;
                                            }
                                            else
                                            {
                                                // Only a NaN on either side gets here, since all
                                                // three comparisons above are false for NaN.
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(iComparer, wafer, wafer2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has the same chain as compareRunningWorkInfo, with comp used for the two option
        /// comparisons and the NaN fallback. The ordinal node-key step ignores comp.
        /// </summary>
        internal static int compareRunningWorkInfoWithComparer(

          IComparer comp,

          RunningWorkInfo @this,

          RunningWorkInfo objTemp,

          Unit unitVar)
        {
            int nodeOrder = string.CompareOrdinal(@this.currentNodeKey, objTemp.currentNodeKey);
            if (nodeOrder < 0)
            {
                return nodeOrder;
            }
            else
            {
                if (nodeOrder > 0)
                {
                    return nodeOrder;
                }
                else
                {
                    // comp orders the optional arrival times.
                    int arrivedOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivedAt, objTemp.arrivedAt);
                    if (arrivedOrder < 0)
                    {
                        return arrivedOrder;
                    }
                    else
                    {
                        if (arrivedOrder > 0)
                        {
                            return arrivedOrder;
                        }
                        else
                        {
                            int remainingOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, @this.estimatedRemainingSec, objTemp.estimatedRemainingSec);
                            if (remainingOrder < 0)
                            {
                                return remainingOrder;
                            }
                            else
                            {
                                if (remainingOrder > 0)
                                {
                                    return remainingOrder;
                                }
                                else
                                {
                                    // Ordinary doubles are settled by the explicit tests without
                                    // comp.
                                    double wafer = @this.waferNumber;
                                    double wafer2 = objTemp.waferNumber;
                                    if (wafer < wafer2)
                                    {
                                        return -1;
                                    }
                                    else
                                    {
                                        if (wafer > wafer2)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            if (wafer == wafer2)
                                            {
                                                return 0;
                                            }
                                            else
                                            {
                                                // NaN case, decided by comp.
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, wafer, wafer2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Folds seven fields into one int, starting from 0, in this order: waferNumber,
        /// estimatedRemainingSec, arrivedAt, currentNodeKey, stageName, toState, fromState. Each
        /// step computes seed + fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2) with the constant
        /// seed -1640531527. Because each step shifts the running value, reordering the steps
        /// changes the result.
        /// </summary>
        internal static int hashRunningWorkInfo(

          IEqualityComparer comp,

          RunningWorkInfo @this,

          Unit unitVar)
        {
            // With hash at 0, the first step's shifts add nothing, so afterwards hash is just
            // -1640531527 plus the waferNumber hash. For example, a field hash of 10 gives
            // -1640531517.
            int hash = 0;
            // In the default unchecked context the additions and the left shift wrap on overflow
            // instead of throwing. hash >> 2 is an arithmetic shift, so it keeps the sign of a
            // negative hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.waferNumber) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, @this.estimatedRemainingSec) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivedAt) + ((hash << 6) + (hash >> 2)));
            // The string fields use string.GetHashCode directly rather than comp, so the comparer
            // has no effect on them. A null string contributes 0.
            int seed = -1640531527;
            string currentNodeKey = @this.currentNodeKey;
            int nodeHash;
            if (currentNodeKey == null)
            {
                nodeHash = 0;
            }
            else
            {
                nodeHash = ((object)currentNodeKey).GetHashCode();
            }
            hash = seed + (nodeHash + ((hash << 6) + (hash >> 2)));
            // stageName is an optional string and, unlike the plain string fields, is hashed
            // through comp.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.stageName) + ((hash << 6) + (hash >> 2)));
            int seed2 = -1640531527;
            string toState = @this.toState;
            int toHash;
            if (toState == null)
            {
                toHash = 0;
            }
            else
            {
                toHash = ((object)toState).GetHashCode();
            }
            // toState is mixed in with the same step; its null case also contributes 0.
            hash = seed2 + (toHash + ((hash << 6) + (hash >> 2)));
            int seed3 = -1640531527;
            string fromState = @this.fromState;
            int fromHash;
            if (fromState == null)
            {
                fromHash = 0;
            }
            else
            {
                fromHash = ((object)fromState).GetHashCode();
            }
            // fromState is the last field folded in, so it is the only one whose hash is not
            // shifted by a later step.
            hash = seed3 + (fromHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }


        /// <summary>
        /// Continues a flow-state comparison. A nonzero n from the earlier fields is returned as
        /// is, and otherwise the chain goes through call count, calls, works and the update time.
        /// </summary>
        internal static int compareFlowCurrentStateRest(

          FlowCurrentState @this,

          FlowCurrentState obj,

          int n,

          Unit unitVar)
        {
            // A nonzero n is returned unchanged, so the caller's earlier fields take precedence
            // over everything below.
            if (n != 0)
            {
                return n;
            }
            else
            {
                // Count step: for example, 5 vs 7 gives greater 0 and less 1, so -1 is returned
                // and the lists are never compared.
                int totalCallCount = @this.totalCallCount;
                int totalCallCount2 = obj.totalCallCount;
                int greater = (totalCallCount > totalCallCount2) ? 1 : 0;
                int less = (totalCallCount < totalCallCount2) ? 1 : 0;
                int countOrder = greater - less;
                if (countOrder < 0)
                {
                    return countOrder;
                }
                else
                {
                    if (countOrder > 0)
                    {
                        return countOrder;
                    }
                    else
                    {
                        // Both list comparisons below use this GenericComparer for their elements.
                        IComparer iComparer = LanguagePrimitives.GenericComparer;
                        FSharpList<RunningCallInfo> activeCalls = @this.activeCalls;
                        FSharpList<RunningCallInfo> activeCalls2 = obj.activeCalls;
                        // FSharpList comparison goes element by element and returns the first
                        // nonzero element result. If one list runs out first, the shorter list
                        // sorts first, so [a] sorts before [a; b].
                        int callsOrder = activeCalls.CompareTo(activeCalls2, iComparer);
                        if (callsOrder < 0)
                        {
                            return callsOrder;
                        }
                        else
                        {
                            if (callsOrder > 0)
                            {
                                return callsOrder;
                            }
                            else
                            {
                                FSharpList<RunningWorkInfo> activeWorks = @this.activeWorks;
                                FSharpList<RunningWorkInfo> activeWorks2 = obj.activeWorks;
                                // activeWorks is compared the same way, but only when activeCalls
                                // tie element for element and in length.
                                int worksOrder = activeWorks.CompareTo(activeWorks2, iComparer);
                                if (worksOrder < 0)
                                {
                                    return worksOrder;
                                }
                                else
                                {
                                    if (worksOrder > 0)
                                    {
                                        return worksOrder;
                                    }
                                    else
                                    {
                                        // lastUpdated is compared by ticks, and its result is the
                                        // final answer.
                                        return DateTime.Compare(@this.lastUpdated, obj.lastUpdated);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Follows the same chain as compareFlowCurrentStateRest, including the pass-through of a
        /// nonzero n. comp replaces GenericComparer in both list comparisons and so reaches each
        /// element comparison they make.
        /// </summary>
        internal static int compareFlowCurrentStateRestWithComparer(

          IComparer comp,

          FlowCurrentState @this,

          FlowCurrentState objTemp,

          int n,

          Unit unitVar)
        {
            if (n != 0)
            {
                return n;
            }
            else
            {
                // The count step ignores comp and yields -1, 0 or 1.
                int totalCallCount = @this.totalCallCount;
                int totalCallCount2 = objTemp.totalCallCount;
                int greater = (totalCallCount > totalCallCount2) ? 1 : 0;
                int less = (totalCallCount < totalCallCount2) ? 1 : 0;
                int countOrder = greater - less;
                if (countOrder < 0)
                {
                    return countOrder;
                }
                else
                {
                    if (countOrder > 0)
                    {
                        return countOrder;
                    }
                    else
                    {
                        FSharpList<RunningCallInfo> activeCalls = @this.activeCalls;
                        FSharpList<RunningCallInfo> activeCalls2 = objTemp.activeCalls;
                        // Elements are compared through comp, and a shorter list that matches as
                        // far as it goes sorts first.
                        int callsOrder = activeCalls.CompareTo(activeCalls2, comp);
                        if (callsOrder < 0)
                        {
                            return callsOrder;
                        }
                        else
                        {
                            if (callsOrder > 0)
                            {
                                return callsOrder;
                            }
                            else
                            {
                                FSharpList<RunningWorkInfo> activeWorks = @this.activeWorks;
                                FSharpList<RunningWorkInfo> activeWorks2 = objTemp.activeWorks;
                                // activeWorks is compared only after activeCalls tie completely.
                                int worksOrder = activeWorks.CompareTo(activeWorks2, comp);
                                if (worksOrder < 0)
                                {
                                    return worksOrder;
                                }
                                else
                                {
                                    if (worksOrder > 0)
                                    {
                                        return worksOrder;
                                    }
                                    else
                                    {
                                        return DateTime.Compare(@this.lastUpdated, objTemp.lastUpdated);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders kanban items by sourceCarrierId, destinationCarrierId, arrivalEwsAt, zeroOrder
        /// and tagKeys. fromPos, toPos and state are not read here, so a result of 0 does not imply
        /// that equalsKanbanItem returns true.
        /// </summary>
        internal static int compareKanbanItem(

          KanbanItem @this,

          KanbanItem obj,

          Unit unitVar)
        {
            // For optional carrier ids, None sorts before Some, and two Some strings compare
            // through the generic comparer, which orders strings ordinally.
            int sourceOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.sourceCarrierId, obj.sourceCarrierId);
            if (sourceOrder < 0)
            {
                return sourceOrder;
            }
            else
            {
                if (sourceOrder > 0)
                {
                    return sourceOrder;
                }
                else
                {
                    // The destination id is compared only when the source ids tie.
                    int destinationOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.destinationCarrierId, obj.destinationCarrierId);
                    if (destinationOrder < 0)
                    {
                        return destinationOrder;
                    }
                    else
                    {
                        if (destinationOrder > 0)
                        {
                            return destinationOrder;
                        }
                        else
                        {
                            // The optional arrival time comes next; a missing time sorts before
                            // any present one.
                            int arrivalOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(LanguagePrimitives.GenericComparer, @this.arrivalEwsAt, obj.arrivalEwsAt);
                            if (arrivalOrder < 0)
                            {
                                return arrivalOrder;
                            }
                            else
                            {
                                if (arrivalOrder > 0)
                                {
                                    return arrivalOrder;
                                }
                                else
                                {
                                    // zeroOrder is mapped to -1, 0 or 1. For example, 0 vs 2 gives
                                    // greater 0 and less 1, so -1.
                                    int zeroOrderOrder;
                                    int zeroOrder = @this.zeroOrder;
                                    int zeroOrder2 = obj.zeroOrder;
                                    int greater = (zeroOrder > zeroOrder2) ? 1 : 0;
                                    int less = (zeroOrder < zeroOrder2) ? 1 : 0;
                                    zeroOrderOrder = greater - less;
                                    if (zeroOrderOrder < 0)
                                    {
                                        return zeroOrderOrder;
                                    }
                                    else
                                    {
                                        if (zeroOrderOrder > 0)
                                        {
                                            return zeroOrderOrder;
                                        }
                                        else
                                        {
                                            IComparer iComparer = LanguagePrimitives.GenericComparer;
                                            FSharpList<string> tagKeys = @this.tagKeys;
                                            FSharpList<string> tagKeys2 = obj.tagKeys;
                                            // Last step: tagKeys are compared element by element,
                                            // with a shorter matching prefix sorting first, and
                                            // the result is returned as is.
                                            return tagKeys.CompareTo(tagKeys2, iComparer);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same chain as compareKanbanItem, with comp used for the three option
        /// comparisons and the tagKeys list.
        /// </summary>
        internal static int compareKanbanItemWithComparer(

          IComparer comp,

          KanbanItem @this,

          KanbanItem objTemp,

          Unit unitVar)
        {
            // comp decides how the two optional source ids compare.
            int sourceOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.sourceCarrierId, objTemp.sourceCarrierId);
            if (sourceOrder < 0)
            {
                return sourceOrder;
            }
            else
            {
                if (sourceOrder > 0)
                {
                    return sourceOrder;
                }
                else
                {
                    int destinationOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.destinationCarrierId, objTemp.destinationCarrierId);
                    if (destinationOrder < 0)
                    {
                        return destinationOrder;
                    }
                    else
                    {
                        if (destinationOrder > 0)
                        {
                            return destinationOrder;
                        }
                        else
                        {
                            // comp decides how the optional arrival times compare.
                            int arrivalOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivalEwsAt, objTemp.arrivalEwsAt);
                            if (arrivalOrder < 0)
                            {
                                return arrivalOrder;
                            }
                            else
                            {
                                if (arrivalOrder > 0)
                                {
                                    return arrivalOrder;
                                }
                                else
                                {
                                    int zeroOrderOrder;
                                    // The integer step ignores comp.
                                    int zeroOrder = @this.zeroOrder;
                                    int zeroOrder2 = objTemp.zeroOrder;
                                    int greater = (zeroOrder > zeroOrder2) ? 1 : 0;
                                    int less = (zeroOrder < zeroOrder2) ? 1 : 0;
                                    zeroOrderOrder = greater - less;
                                    if (zeroOrderOrder < 0)
                                    {
                                        return zeroOrderOrder;
                                    }
                                    else
                                    {
                                        if (zeroOrderOrder > 0)
                                        {
                                            return zeroOrderOrder;
                                        }
                                        else
                                        {
                                            FSharpList<string> tagKeys = @this.tagKeys;
                                            FSharpList<string> tagKeys2 = objTemp.tagKeys;
                                            // comp is applied to each pair of tag keys during the
                                            // list comparison.
                                            return tagKeys.CompareTo(tagKeys2, comp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Folds eight fields with the same seed-and-shift step as hashRunningWorkInfo, in this
        /// order: tagKeys, zeroOrder, arrivalEwsAt, destinationCarrierId, sourceCarrierId, state,
        /// toPos, fromPos. These are the fields equalsKanbanItem checks.
        /// </summary>
        internal static int hashKanbanItem(

          IEqualityComparer comp,

          KanbanItem @this,

          Unit unitVar)
        {
            int hash = 0;
            // The list's structural GetHashCode(comp) hashes the tag key elements through comp.
            hash = -1640531527 + (@this.tagKeys.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // zeroOrder is added as its raw int, so a zeroOrder of 0 adds nothing beyond the seed
            // and the shifts.
            hash = -1640531527 + (@this.zeroOrder + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivalEwsAt) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.destinationCarrierId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.sourceCarrierId) + ((hash << 6) + (hash >> 2)));
            // state is cast to int and added directly, the same way as zeroOrder.
            hash = -1640531527 + ((int)@this.state + ((hash << 6) + (hash >> 2)));
            // toPos and fromPos use string.GetHashCode, not comp, and a null value contributes 0.
            int seed = -1640531527;
            string toPos = @this.toPos;
            int toHash;
            if (toPos == null)
            {
                toHash = 0;
            }
            else
            {
                toHash = ((object)toPos).GetHashCode();
            }
            hash = seed + (toHash + ((hash << 6) + (hash >> 2)));
            int seed2 = -1640531527;
            string fromPos = @this.fromPos;
            int fromHash;
            if (fromPos == null)
            {
                fromHash = 0;
            }
            else
            {
                fromHash = ((object)fromPos).GetHashCode();
            }
            // fromPos is folded last, so its hash is the only one not shifted by a later step.
            hash = seed2 + (fromHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }


        /// <summary>
        /// Checks fromPos, toPos, state, the two carrier ids, arrivalEwsAt, zeroOrder and tagKeys
        /// in that order, and returns false at the first mismatch.
        /// </summary>
        internal static bool equalsKanbanItem(

          KanbanItem @this,

          KanbanItem obj,

          IEqualityComparer comp,

          Unit unitVar)
        {
            // Static string.Equals is ordinal and case-sensitive, and treats two nulls as equal,
            // so two items with null fromPos pass this check.
            if (string.Equals(@this.fromPos, obj.fromPos))
            {
                if (string.Equals(@this.toPos, obj.toPos))
                {
                    // state is compared with ==, matching the int cast used for it in
                    // hashKanbanItem.
                    if (@this.state == obj.state)
                    {
                        // The option fields are compared through comp; two None values are equal.
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, @this.sourceCarrierId, obj.sourceCarrierId))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, @this.destinationCarrierId, obj.destinationCarrierId))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, @this.arrivalEwsAt, obj.arrivalEwsAt))
                                {
                                    if (@this.zeroOrder == obj.zeroOrder)
                                    {
                                        FSharpList<string> tagKeys = @this.tagKeys;
                                        FSharpList<string> tagKeys2 = obj.tagKeys;
                                        // The lists must have the same length, and each pair of
                                        // elements must be equal under comp.
                                        return tagKeys.Equals(tagKeys2, comp);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
