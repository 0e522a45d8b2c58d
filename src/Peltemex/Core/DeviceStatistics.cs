/*
 * Defines three immutable telemetry records: one execution of a device call, a per-device summary,
 * and one point on an error chart. Each record stores its constructor arguments in fields exposed
 * through read-only properties. Each implements structural equality, hashing and lexicographic
 * ordering over every field, comparing fields in declaration order. The plain Equals and CompareTo
 * overloads use F#'s equivalence-relation equality and generic comparer, while the IStructural*
 * overloads pass option and double fields to a caller-supplied comparer. Hash codes fold the
 * fields from last to first with a shift-and-add mix, so structurally equal values get equal
 * hashes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Immutable description of one call made on a device: device and call names, an optional work
    /// name, a start time, and an optional finish time and duration. It also holds a state string,
    /// an optional error text and a cycle count. Optional values are FSharpOption instances, where
    /// None is held as null, so callers must test IsSome or IsNone rather than dereference them
    /// directly.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DeviceExecutionRecord : IEquatable<DeviceExecutionRecord>, IStructuralEquatable, IComparable<DeviceExecutionRecord>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// First ordering key: records sort by device name before anything else, using ordinal
        /// comparison, where null sorts before any string.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string deviceName;

        /// <summary>
        /// Second ordering key, consulted only when device names compare equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string callName;

        /// <summary>
        /// In ordering, None sorts before any Some value. Within one device and call, records
        /// without a work name therefore come first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> workName;

        /// <summary>
        /// Compared and equated by tick count only, because DateTime.Compare and DateTime.Equals
        /// ignore DateTimeKind. A UTC value and a local value with the same ticks count as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime startedAt;

        /// <summary>
        /// Optional; it takes part in equality and ordering the same way workName does, right after
        /// startedAt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> finishedAt;

        /// <summary>
        /// Stored independently of startedAt and finishedAt; nothing in this type derives this
        /// value from the two timestamps or checks it against them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<double> durationMs;

        /// <summary>
        /// Compared ordinally, so values that differ only in letter case, such as "A" and "a", are
        /// unequal and sort apart.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string state;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> errorText;

        /// <summary>
        /// Last tie-breaker in CompareTo, and the first value folded into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int cycleCount;

        /// <summary>
        /// Each property below returns its backing field unchanged. The CompilationMapping index
        /// gives the field's position, which matches both the constructor parameter order and the
        /// comparison order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string DeviceName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.deviceName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string CallName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.callName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> WorkName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.workName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public DateTime StartedAt
        {
            [DebuggerNonUserCode]
            get
            {
                return this.startedAt;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<DateTime> FinishedAt
        {
            [DebuggerNonUserCode]
            get
            {
                return this.finishedAt;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<double> DurationMs
        {
            [DebuggerNonUserCode]
            get
            {
                return this.durationMs;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public string State
        {
            [DebuggerNonUserCode]
            get
            {
                return this.state;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<string> ErrorText
        {
            [DebuggerNonUserCode]
            get
            {
                return this.errorText;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public int CycleCount
        {
            [DebuggerNonUserCode]
            get
            {
                return this.cycleCount;
            }
        }

        /// <summary>
        /// Stores the arguments exactly as given, with no validation: null strings are accepted and
        /// a null option means None. DynamicDependency keeps all fields and properties from being
        /// trimmed, and the reflection-based printing in ToString needs them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DeviceExecutionRecord))]
        public DeviceExecutionRecord(string deviceName, string callName, FSharpOption<string> workName, DateTime startedAt, FSharpOption<DateTime> finishedAt, FSharpOption<double> durationMs, string state, FSharpOption<string> errorText, int cycleCount)
        {
            this.deviceName = deviceName;
            this.callName = callName;
            this.workName = workName;
            this.startedAt = startedAt;
            this.finishedAt = finishedAt;
            this.durationMs = durationMs;
            this.state = state;
            this.errorText = errorText;
            this.cycleCount = cycleCount;
        }

        public override string ToString()
        {
            // The %+A format renders the record with its field names through F#'s structured
            // printer; the format object is built anew on every call.
            PrintfFormat<FSharpFunc<DeviceExecutionRecord, string>, Unit, string, string, DeviceExecutionRecord> _fsFormat = new PrintfFormat<FSharpFunc<DeviceExecutionRecord, string>, Unit, string, string, DeviceExecutionRecord>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(_fsFormat).Invoke(this);
        }

        /// <summary>
        /// Delegates to the comparer overload with F#'s generic comparer. A null argument reaches
        /// that overload and yields 1, so any record sorts after null.
        /// </summary>
        public int CompareTo(DeviceExecutionRecord obj)
        {
            if (this != null)
            {
                return this.CompareTo(obj, LanguagePrimitives.GenericComparer);
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

        }

        /// <summary>
        /// The direct cast throws InvalidCastException when obj is some other type. Null passes
        /// through and compares as smaller than this record.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((DeviceExecutionRecord)obj);
        }

        /// <summary>
        /// Lexicographic comparison over the nine fields in declaration order, returning the first
        /// non-zero result unchanged. Strings compare ordinally and DateTimes by ticks, while
        /// option fields go through comp. Example: records for devices "A" and "B" return a
        /// negative value at the first field. Two records that match up to errorText, with cycle
        /// counts 3 and 7, return -1 at the last step.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DeviceExecutionRecord a = (DeviceExecutionRecord)obj;
            if (this != null)
            {
                if (a != null)
                {
                    // Ordinal differences are returned as is, so callers must test the sign rather
                    // than expect exactly -1 or 1.
                    int num = string.CompareOrdinal(this.deviceName, a.deviceName);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(this.callName, a.callName);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Option comparison: None is less than Some, and two Some values compare their
                    // contents through comp.
                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.workName, a.workName);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = DateTime.Compare(this.startedAt, a.startedAt);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.finishedAt, a.finishedAt);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.durationMs, a.durationMs);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(this.state, a.state);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.errorText, a.errorText);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Yields exactly -1, 0 or 1 without subtracting the two ints, so counts of
                    // opposite sign cannot overflow. For 3 versus 7 it gives 0 - 1 = -1; for 7
                    // versus 3 it gives 1 - 0 = 1.
                    return (this.cycleCount > a.cycleCount ? 1 : 0) - (this.cycleCount < a.cycleCount ? 1 : 0);
                }
                else
                {
                    // A non-null record sorts after null.
                    return 1;
                }

            }
            else
            {
                if (a != null)
                {
                    return -1;
                }
                return 0;
            }

        }

        /// <summary>
        /// Folds the fields from cycleCount back to deviceName. Each step adds the field's hash to
        /// the running value shifted left by 6 and right by 2, then adds a fixed constant. Starting
        /// from 0 with cycleCount 5, the first step gives -1640531527 + 5 = -1640531522. Later
        /// steps mix that result into the next field's hash, so every field affects the final
        /// value.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.cycleCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.errorText) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.state) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, this.durationMs) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.finishedAt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this.startedAt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.workName) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.callName) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.deviceName) + ((num << 6) + (num >> 2)));
                return num;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Uses F#'s generic equality comparer so the hash agrees with
        /// Equals(DeviceExecutionRecord). Records that compare equal must hash alike for dictionary
        /// and set lookups to find them.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality under the supplied comparer: strings and DateTimes are compared
        /// directly, and option fields go through comp. The &amp;&amp; chain stops at the first
        /// field that differs.
        /// </summary>
        public bool Equals(DeviceExecutionRecord obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(this.deviceName, obj.deviceName)
                        && string.Equals(this.callName, obj.callName)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.workName, obj.workName)
                        && DateTime.Equals(this.startedAt, obj.startedAt)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.finishedAt, obj.finishedAt)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this.durationMs, obj.durationMs)
                        && string.Equals(this.state, obj.state)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.errorText, obj.errorText)
                        && this.cycleCount == obj.cycleCount;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// The as-cast turns null or a value of another type into false instead of throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            DeviceExecutionRecord rhsE;
            DeviceExecutionRecord lhsE = this;
            if (null != (rhsE = obj as DeviceExecutionRecord)) return lhsE.Equals(rhsE, comp);
            return false;
        }

        /// <summary>
        /// Same field checks as the comparer overload, but option fields use F#'s
        /// equivalence-relation equality. Under it a Some NaN duration equals another Some NaN,
        /// which keeps Equals consistent with GetHashCode.
        /// </summary>
        public bool Equals(DeviceExecutionRecord obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(this.deviceName, obj.deviceName)
                        && string.Equals(this.callName, obj.callName)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.workName, obj.workName)
                        && DateTime.Equals(this.startedAt, obj.startedAt)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.finishedAt, obj.finishedAt)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this.durationMs, obj.durationMs)
                        && string.Equals(this.state, obj.state)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.errorText, obj.errorText)
                        && this.cycleCount == obj.cycleCount;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// Called by Dictionary, HashSet and object.Equals. Null or any value that is not a
        /// DeviceExecutionRecord is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            DeviceExecutionRecord rhsE;
            if (null != (rhsE = obj as DeviceExecutionRecord)) return this.Equals(rhsE);
            return false;
        }
    }
    /// <summary>
    /// Immutable per-device summary: execution and error totals, an error rate, an average duration
    /// and optional times of the last execution and last error. The values are stored as given;
    /// errorRate and averageDurationMs are not recomputed from the totals here, so whoever builds a
    /// summary must keep them consistent.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DeviceStatistics : IEquatable<DeviceStatistics>, IStructuralEquatable, IComparable<DeviceStatistics>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// First ordering key, compared ordinally, so summaries sort by device name first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string deviceName;

        /// <summary>
        /// Second ordering key; a negative value is stored unchanged because the constructor checks
        /// nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int totalExecutions;

        /// <summary>
        /// Nothing in this type checks that totalErrors stays at or below totalExecutions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int totalErrors;

        /// <summary>
        /// Compared through F#'s generic comparison when ordering. In the comparer overload of
        /// Equals it is compared with the == operator.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double errorRate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double averageDurationMs;

        /// <summary>
        /// Optional; None sorts before any Some value when ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> lastExecutedAt;

        /// <summary>
        /// Last tie-breaker in CompareTo, and the first value folded into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> lastErrorAt;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string DeviceName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.deviceName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int TotalExecutions
        {
            [DebuggerNonUserCode]
            get
            {
                return this.totalExecutions;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int TotalErrors
        {
            [DebuggerNonUserCode]
            get
            {
                return this.totalErrors;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double ErrorRate
        {
            [DebuggerNonUserCode]
            get
            {
                return this.errorRate;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double AverageDurationMs
        {
            [DebuggerNonUserCode]
            get
            {
                return this.averageDurationMs;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<DateTime> LastExecutedAt
        {
            [DebuggerNonUserCode]
            get
            {
                return this.lastExecutedAt;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<DateTime> LastErrorAt
        {
            [DebuggerNonUserCode]
            get
            {
                return this.lastErrorAt;
            }
        }

        /// <summary>
        /// No argument is checked: negative totals, a NaN rate and null options are all stored
        /// unchanged.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DeviceStatistics))]
        public DeviceStatistics(string deviceName, int totalExecutions, int totalErrors, double errorRate, double averageDurationMs, FSharpOption<DateTime> lastExecutedAt, FSharpOption<DateTime> lastErrorAt)
        {
            this.deviceName = deviceName;
            this.totalExecutions = totalExecutions;
            this.totalErrors = totalErrors;
            this.errorRate = errorRate;
            this.averageDurationMs = averageDurationMs;
            this.lastExecutedAt = lastExecutedAt;
            this.lastErrorAt = lastErrorAt;
        }

        /// <summary>
        /// Renders the summary with its field names through F#'s structured %+A printer.
        /// </summary>
        public override string ToString()
        {
            PrintfFormat<FSharpFunc<DeviceStatistics, string>, Unit, string, string, DeviceStatistics> _fsFormat = new PrintfFormat<FSharpFunc<DeviceStatistics, string>, Unit, string, string, DeviceStatistics>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(_fsFormat).Invoke(this);
        }

        /// <summary>
        /// Applies the same lexicographic order as the comparer overload, with F#'s generic
        /// comparer written in directly. Fields are compared in this order: ordinal device name,
        /// executions, errors, rate, average duration, then the two optional timestamps. Example:
        /// two summaries for "Pump1" with 10 and 12 executions return -1 at the second field, and
        /// error counts are never examined.
        /// </summary>
        public int CompareTo(DeviceStatistics obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    num = string.CompareOrdinal(this.deviceName, obj.deviceName);
                    // The separate < 0 and > 0 branches act like a single non-zero test. Any
                    // ordinal difference is returned as is, so the result is not limited to -1 or
                    // 1.
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                    }

                    int num2;
                    int num3 = this.totalExecutions;
                    int num4 = obj.totalExecutions;
                    // Sign-only comparison with no subtraction of the totals, so it cannot
                    // overflow. For 12 versus 10 this gives 1 - 0 = 1.
                    num2 = (num3 > num4 ? 1 : 0) - (num3 < num4 ? 1 : 0);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    else
                    {
                        if (num2 > 0)
                        {
                            return num2;
                        }
                    }

                    int num5;
                    int num6 = this.totalErrors;
                    int num7 = obj.totalErrors;
                    num5 = (num6 > num7 ? 1 : 0) - (num6 < num7 ? 1 : 0);
                    if (num5 < 0)
                    {
                        return num5;
                    }
                    else
                    {
                        if (num5 > 0)
                        {
                            return num5;
                        }
                    }

                    // From here on, doubles and options go through the generic comparer, and its
                    // first non-zero result is returned.
                    int num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, this.errorRate, obj.errorRate);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, this.averageDurationMs, obj.averageDurationMs);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(genericComparer, this.lastExecutedAt, obj.lastExecutedAt);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    // The final field's result is returned directly, so two summaries that tie on
                    // every field compare as 0.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(genericComparer, this.lastErrorAt, obj.lastErrorAt);
                }
                else
                {
                    return 1;
                }

            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

        }

        /// <summary>
        /// The cast throws InvalidCastException for values of another type. Null compares as
        /// smaller than this summary.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((DeviceStatistics)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(DeviceStatistics), except that doubles and options use the
        /// supplied comparer. A caller-provided IComparer can therefore change how rates, durations
        /// and timestamps order.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DeviceStatistics a = (DeviceStatistics)obj;
            if (this != null)
            {
                if (a != null)
                {
                    int num = string.CompareOrdinal(this.deviceName, a.deviceName);
                    if (num < 0)
                    {
                        return num;
                    }
                    else
                    {
                        if (num > 0)
                        {
                            return num;
                        }
                    }

                    int num2;
                    int num3 = this.totalExecutions;
                    int num4 = a.totalExecutions;
                    num2 = (num3 > num4 ? 1 : 0) - (num3 < num4 ? 1 : 0);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    else
                    {
                        if (num2 > 0)
                        {
                            return num2;
                        }
                    }

                    int num5;
                    int num6 = this.totalErrors;
                    int num7 = a.totalErrors;
                    num5 = (num6 > num7 ? 1 : 0) - (num6 < num7 ? 1 : 0);
                    if (num5 < 0)
                    {
                        return num5;
                    }
                    else
                    {
                        if (num5 > 0)
                        {
                            return num5;
                        }
                    }

                    int num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.errorRate, a.errorRate);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.averageDurationMs, a.averageDurationMs);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastExecutedAt, a.lastExecutedAt);
                    if (num8 != 0)
                    {
                        return num8;
                    }

                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastErrorAt, a.lastErrorAt);
                }
                else
                {
                    // A non-null summary sorts after null.
                    return 1;
                }

            }
            else
            {
                if (a != null)
                {
                    return -1;
                }
                return 0;
            }

        }

        /// <summary>
        /// Folds the fields from lastErrorAt back to deviceName with the same shift-and-add mix as
        /// the other records. The int totals are added directly as their own hash contributions.
        /// For totalErrors 2, that step computes -1640531527 + (2 + (num &lt;&lt; 6) + (num
        /// &gt;&gt; 2)), where num is the running value from the four fields before it.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastErrorAt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastExecutedAt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.averageDurationMs) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.errorRate) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.totalErrors + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.totalExecutions + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.deviceName) + ((num << 6) + (num >> 2)));
                return num;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Uses F#'s generic equality comparer so the hash agrees with Equals(DeviceStatistics).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Doubles are compared with == here, so a NaN errorRate or averageDurationMs makes two
        /// otherwise identical summaries unequal under this overload. Equals(DeviceStatistics)
        /// treats NaN as equal to NaN. The option timestamps go through comp.
        /// </summary>
        public bool Equals(DeviceStatistics obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this.deviceName, obj.deviceName) && this.totalExecutions == obj.totalExecutions && this.totalErrors == obj.totalErrors && this.errorRate == obj.errorRate && this.averageDurationMs == obj.averageDurationMs && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastExecutedAt, obj.lastExecutedAt))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DateTime>>(comp, this.lastErrorAt, obj.lastErrorAt);
                    }

                    return false;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// Null or any value that is not a DeviceStatistics yields false instead of an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            DeviceStatistics rhsE;
            DeviceStatistics lhsE = this;
            if (null != (rhsE = obj as DeviceStatistics)) return lhsE.Equals(rhsE, comp);
            return false;
        }

        /// <summary>
        /// Doubles and options use F#'s equivalence-relation equality, where NaN equals NaN. This
        /// keeps equal summaries consistent with GetHashCode when they serve as dictionary keys.
        /// </summary>
        public bool Equals(DeviceStatistics obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(this.deviceName, obj.deviceName)
                        && this.totalExecutions == obj.totalExecutions
                        && this.totalErrors == obj.totalErrors
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.errorRate, obj.errorRate)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this.averageDurationMs, obj.averageDurationMs)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.lastExecutedAt, obj.lastExecutedAt)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DateTime>>(this.lastErrorAt, obj.lastErrorAt);
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// Null or any value of another type is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            DeviceStatistics rhsE;
            if (null != (rhsE = obj as DeviceStatistics)) return this.Equals(rhsE);
            return false;
        }
    }
    /// <summary>
    /// Immutable point for an error chart: a timestamp, an error count, an ErrorSeverity and an
    /// optional tag name and address. Timestamp is the first ordering key, so sorting a list of
    /// points arranges them chronologically. Count, severity, tag name and tag address break ties.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ErrorChartPoint : IEquatable<ErrorChartPoint>, IStructuralEquatable, IComparable<ErrorChartPoint>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Primary sort key; as in the other records, only ticks are compared, not DateTimeKind.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime timestamp;

        /// <summary>
        /// Stored as given; nothing here rejects a negative count.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int errorCount;

        /// <summary>
        /// Compared through the comparer for ordering and with == for equality, and cast to int for
        /// hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ErrorSeverity errorSeverity;

        /// <summary>
        /// Optional; a point without a tag name sorts before one that has a tag name when the
        /// earlier fields tie.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> tagName;

        /// <summary>
        /// Optional; this is the last tie-breaker in ordering and the first value folded into the
        /// hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> tagAddress;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime Timestamp
        {
            [DebuggerNonUserCode]
            get
            {
                return this.timestamp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int ErrorCount
        {
            [DebuggerNonUserCode]
            get
            {
                return this.errorCount;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ErrorSeverity ErrorSeverity
        {
            [DebuggerNonUserCode]
            get
            {
                return this.errorSeverity;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> TagName
        {
            [DebuggerNonUserCode]
            get
            {
                return this.tagName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> TagAddress
        {
            [DebuggerNonUserCode]
            get
            {
                return this.tagAddress;
            }
        }

        /// <summary>
        /// Stores the arguments unchanged, with no validation of the count or the options.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ErrorChartPoint))]
        public ErrorChartPoint(DateTime timestamp, int errorCount, ErrorSeverity errorSeverity, FSharpOption<string> tagName, FSharpOption<string> tagAddress)
        {
            this.timestamp = timestamp;
            this.errorCount = errorCount;
            this.errorSeverity = errorSeverity;
            this.tagName = tagName;
            this.tagAddress = tagAddress;
        }

        /// <summary>
        /// Renders the point with its field names through F#'s structured %+A printer.
        /// </summary>
        public override string ToString()
        {
            PrintfFormat<FSharpFunc<ErrorChartPoint, string>, Unit, string, string, ErrorChartPoint> _fsFormat = new PrintfFormat<FSharpFunc<ErrorChartPoint, string>, Unit, string, string, ErrorChartPoint>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(_fsFormat).Invoke(this);
        }

        /// <summary>
        /// Checks for a null argument itself before delegating to the comparer overload with F#'s
        /// generic comparer. Null therefore sorts before any point.
        /// </summary>
        public int CompareTo(ErrorChartPoint obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return this.CompareTo(obj, LanguagePrimitives.GenericComparer);
                }
                else
                {
                    return 1;
                }

            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

        }

        /// <summary>
        /// The direct cast throws InvalidCastException for values of another type.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ErrorChartPoint)obj);
        }

        /// <summary>
        /// Lexicographic order: timestamp, count, severity, tag name, tag address. Example: two
        /// points at the same timestamp with counts 4 and 1 return 1 at the count step. If counts
        /// and severities also match, a point with no tag name returns -1 against one that has a
        /// tag name.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ErrorChartPoint a = (ErrorChartPoint)obj;
            if (this != null)
            {
                if (a != null)
                {
                    int num = DateTime.Compare(this.timestamp, a.timestamp);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Sign-only comparison that yields -1, 0 or 1 without subtracting, so it
                    // cannot overflow; 4 versus 1 gives 1.
                    num = (this.errorCount > a.errorCount ? 1 : 0) - (this.errorCount < a.errorCount ? 1 : 0);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Severity order is decided by the comparer's ordering of ErrorSeverity
                    // values.
                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ErrorSeverity>(comp, this.errorSeverity, a.errorSeverity);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagName, a.tagName);
                    if (num != 0)
                    {
                        return num;
                    }

                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagAddress, a.tagAddress);
                }
                else
                {
                    // A non-null point sorts after null.
                    return 1;
                }

            }
            else
            {
                if (a != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }

            }

        }

        /// <summary>
        /// Folds the fields from tagAddress back to timestamp with the same shift-and-add mix as
        /// the other records, so the timestamp is mixed in last.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num;
            if (this != null)
            {
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagAddress) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagName) + ((num << 6) + (num >> 2)));
                // The int cast makes the severity's numeric value its hash contribution, which is
                // consistent with the == test in Equals.
                num = -1640531527 + ((int)this.errorSeverity + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.errorCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this.timestamp) + ((num << 6) + (num >> 2)));
                return num;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Uses F#'s generic equality comparer so the hash agrees with Equals(ErrorChartPoint).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Timestamp, count and severity are compared directly, while the tag options go through
        /// comp. The tag address is checked only after every earlier field matched.
        /// </summary>
        public bool Equals(ErrorChartPoint obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (DateTime.Equals(this.timestamp, obj.timestamp) && this.errorCount == obj.errorCount && this.errorSeverity == obj.errorSeverity && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagName, obj.tagName))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.tagAddress, obj.tagAddress);
                    }

                    return false;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// Null or any value that is not an ErrorChartPoint yields false instead of an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            ErrorChartPoint rhsE;
            ErrorChartPoint lhsE = this;
            if (null != (rhsE = obj as ErrorChartPoint)) return lhsE.Equals(rhsE, comp);
            return false;
        }

        /// <summary>
        /// Tag options use F#'s equivalence-relation equality; the other fields are compared as in
        /// the comparer overload.
        /// </summary>
        public bool Equals(ErrorChartPoint obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (DateTime.Equals(this.timestamp, obj.timestamp) && this.errorCount == obj.errorCount && this.errorSeverity == obj.errorSeverity && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.tagName, obj.tagName))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.tagAddress, obj.tagAddress);
                    }

                    return false;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return obj == null;
            }

        }

        /// <summary>
        /// Called by Dictionary, HashSet and object.Equals. Null or any value of another type is
        /// unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ErrorChartPoint rhsE;
            if (null != (rhsE = obj as ErrorChartPoint)) return this.Equals(rhsE);
            return false;
        }
    }
}
