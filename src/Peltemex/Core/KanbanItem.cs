/*
 * Defines two immutable record-style types with value semantics: KanbanItem carries names, a
 * Status4 state, optional work name, device and start time, a priority and a list of tags, and
 * DashboardTile carries a title, an untyped value, optional unit and trend, a color class and an
 * update time. Each property is set once in the constructor, and the equality, hashing and (for
 * KanbanItem) ordering methods walk the fields in a fixed order through F# generic primitives. The
 * overloads that take a comparer pass it into the option, list and object fields, while the plain
 * overloads use F# or .NET default comparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Peltemex.Core
{
    /// <summary>
    /// Reference-typed class with structural equality and comparison.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class KanbanItem : IEquatable<KanbanItem>, IStructuralEquatable, IComparable<KanbanItem>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Field indexes 0 to 7 record the declaration order of the eight fields, which matches the
        /// constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string CallName { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string FlowName { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Status4 State { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> WorkName { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> Device { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<DateTime> StartedAt { get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int Priority { get; }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpList<string> Tags { get; }
        public KanbanItem(string callName, string flowName, Status4 state,
                          FSharpOption<string> workName, FSharpOption<string> device,
                          FSharpOption<DateTime> startedAt, int priority, FSharpList<string> tags)
        {
            // No argument is checked, so null strings are accepted; the comparison, equality and
            // hashing methods below tolerate null CallName and FlowName.
            CallName = callName; FlowName = flowName; State = state;
            WorkName = workName; Device = device; StartedAt = startedAt;
            Priority = priority; Tags = tags;
        }
        /// <summary>
        /// "%+A" renders the whole record with F# structured printing, including field names.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<KanbanItem, string>>(
                new PrintfFormat<FSharpFunc<KanbanItem, string>, Microsoft.FSharp.Core.Unit, string, string, KanbanItem>("%+A")).Invoke(this);

        // IComparable<KanbanItem> — structural
        public int CompareTo(KanbanItem obj)
        {
            // Ordering is lexicographic over the fields in declaration order, and the first
            // nonzero result decides; names compare by ordinal character codes, so "Cut" sorts
            // before "cut" because 'C' (67) is below 'c' (99).
            if (this is null) return obj is null ? 0 : -1;
            if (obj is null) return 1;
            var c = string.CompareOrdinal(CallName, obj.CallName);
            if (c != 0) return c;
            c = string.CompareOrdinal(FlowName, obj.FlowName);
            if (c != 0) return c;
            var thisState = (int)State;
            var otherState = (int)obj.State;
            // The two boolean terms reduce the State difference to exactly 1 or -1: states 3 and 1
            // give 1 - 0 = 1.
            if (thisState != otherState) return (thisState > otherState ? 1 : 0) - (thisState < otherState ? 1 : 0);
            // Without a caller-supplied comparer, the remaining fields use F#'s default generic
            // comparer.
            return CompareRemaining(obj, LanguagePrimitives.GenericComparer);
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-KanbanItem argument, while null passes
        /// the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((KanbanItem)obj);

        // IStructuralComparable
        public int CompareTo(object obj, IComparer comp)
        {
            var o = (KanbanItem)obj;
            if (this is null) return o is null ? 0 : -1;
            if (o is null) return 1;
            var c = string.CompareOrdinal(CallName, o.CallName);
            if (c != 0) return c;
            c = string.CompareOrdinal(FlowName, o.FlowName);
            if (c != 0) return c;
            var thisState = (int)State;
            var otherState = (int)o.State;
            if (thisState != otherState) return (thisState > otherState ? 1 : 0) - (thisState < otherState ? 1 : 0);
            // Unlike the IComparable path, the supplied comparer is used for the option and list
            // fields.
            return CompareRemaining(o, comp);
        }

        /// <summary>
        /// Continues the ordering after State: WorkName, Device, StartedAt, Priority, then Tags. F#
        /// generic comparison places None before any Some value and compares lists element by
        /// element.
        /// </summary>
        private int CompareRemaining(KanbanItem other, IComparer comp)
        {
            var c = HashCompare.GenericComparisonWithComparerIntrinsic(comp, WorkName, other.WorkName);
            if (c != 0) return c;
            c = HashCompare.GenericComparisonWithComparerIntrinsic(comp, Device, other.Device);
            if (c != 0) return c;
            c = HashCompare.GenericComparisonWithComparerIntrinsic(comp, StartedAt, other.StartedAt);
            if (c != 0) return c;
            // Priority uses the same sign trick as State, giving -1, 0 or 1 instead of a
            // subtraction that could overflow.
            if (Priority != other.Priority) return (Priority > other.Priority ? 1 : 0) - (Priority < other.Priority ? 1 : 0);
            return HashCompare.GenericComparisonWithComparerIntrinsic(comp, Tags, other.Tags);
        }

        // IStructuralEquatable
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null) return 0;
            var h = 0;
            // Fields are folded from last (Tags) to first (CallName), each step computing h =
            // constant + (fieldHash + (h << 6) + (h >> 2)) so earlier hashes are shifted into
            // later ones; in unchecked int arithmetic overflow wraps. For example, the first step
            // from h = 0 leaves h = constant + hash(Tags).
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, Tags) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (Priority + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, StartedAt) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, Device) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, WorkName) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, State) + ((h << 6) + (h >> 2)));
            // A null string contributes 0 rather than throwing.
            h = -1640531527 + ((FlowName == null ? 0 : FlowName.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((CallName == null ? 0 : CallName.GetHashCode()) + ((h << 6) + (h >> 2)));
            return h;
        }
        /// <summary>
        /// Hashes with F#'s generic equality comparer, the same comparer family used by structural
        /// equality.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        public bool Equals(KanbanItem obj, IEqualityComparer comp)
        {
            if (this is null) return obj is null;
            if (obj is null) return false;
            // The && chain stops at the first differing field; strings are compared ordinally and
            // case-sensitively.
            return string.Equals(CallName, obj.CallName) &&
                   string.Equals(FlowName, obj.FlowName) &&
                   State == obj.State &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, WorkName, obj.WorkName) &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, Device, obj.Device) &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, StartedAt, obj.StartedAt) &&
                   Priority == obj.Priority &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, Tags, obj.Tags);
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The type pattern rejects null and other types, returning false.
            return obj is KanbanItem o && Equals(o, comp);
        }
        public bool Equals(KanbanItem obj)
        {
            if (this is null) return obj is null;
            if (obj is null) return false;
            // Option and list fields go through EqualityComparer.Default, which calls their own
            // Equals rather than a supplied comparer.
            return string.Equals(CallName, obj.CallName) &&
                   string.Equals(FlowName, obj.FlowName) &&
                   State == obj.State &&
                   EqualityComparer<FSharpOption<string>>.Default.Equals(WorkName, obj.WorkName) &&
                   EqualityComparer<FSharpOption<string>>.Default.Equals(Device, obj.Device) &&
                   EqualityComparer<FSharpOption<DateTime>>.Default.Equals(StartedAt, obj.StartedAt) &&
                   Priority == obj.Priority &&
                   EqualityComparer<FSharpList<string>>.Default.Equals(Tags, obj.Tags);
        }
        public override bool Equals(object obj)
        {
            // Null or a value of another type makes this return false.
            return obj is KanbanItem o && Equals(o);
        }
    }

    /// <summary>
    /// Reference-typed class with structural equality.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DashboardTile : IEquatable<DashboardTile>, IStructuralEquatable
    {
        /// <summary>
        /// Field indexes 0 to 5 follow the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Title { get; }
        /// <summary>
        /// Value is typed as object, so its equality and hashing go through F# generic primitives
        /// that handle whatever boxed value it holds.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public object Value { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> Unit { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> Trend { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string ColorClass { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public DateTime LastUpdated { get; }
        public DashboardTile(string title, object value, FSharpOption<string> unit,
                             FSharpOption<string> trend, string colorClass, DateTime lastUpdated)
        {
            // No argument is checked; null Title and ColorClass are tolerated by the equality and
            // hashing below.
            Title = title; Value = value; Unit = unit;
            Trend = trend; ColorClass = colorClass; LastUpdated = lastUpdated;
        }
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DashboardTile, string>>(
                new PrintfFormat<FSharpFunc<DashboardTile, string>, Microsoft.FSharp.Core.Unit, string, string, DashboardTile>("%+A")).Invoke(this);

        // IStructuralEquatable
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is null) return 0;
            var h = 0;
            // Same mixing scheme as KanbanItem, folding from LastUpdated back to Title so Title is
            // mixed in last.
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, LastUpdated) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((ColorClass == null ? 0 : ColorClass.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, Trend) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, Unit) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, Value) + ((h << 6) + (h >> 2)));
            // A null Title contributes 0 to the hash.
            h = -1640531527 + ((Title == null ? 0 : Title.GetHashCode()) + ((h << 6) + (h >> 2)));
            return h;
        }
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        public bool Equals(DashboardTile obj, IEqualityComparer comp)
        {
            if (this is null) return obj is null;
            if (obj is null) return false;
            // DateTime.Equals compares ticks only, so two times with equal ticks but a different
            // Kind count as equal.
            return string.Equals(Title, obj.Title) &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, Value, obj.Value) &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, Unit, obj.Unit) &&
                   HashCompare.GenericEqualityWithComparerIntrinsic(comp, Trend, obj.Trend) &&
                   string.Equals(ColorClass, obj.ColorClass) &&
                   DateTime.Equals(LastUpdated, obj.LastUpdated);
        }
        /// <summary>
        /// The type pattern makes null or a non-DashboardTile argument return false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DashboardTile o && Equals(o, comp);
        }
        public bool Equals(DashboardTile obj)
        {
            if (this is null) return obj is null;
            if (obj is null) return false;
            return string.Equals(Title, obj.Title) &&
                   HashCompare.GenericEqualityERIntrinsic(Value, obj.Value) &&
                   EqualityComparer<FSharpOption<string>>.Default.Equals(Unit, obj.Unit) &&
                   EqualityComparer<FSharpOption<string>>.Default.Equals(Trend, obj.Trend) &&
                   string.Equals(ColorClass, obj.ColorClass) &&
                   DateTime.Equals(LastUpdated, obj.LastUpdated);
        }
        /// <summary>
        /// Falls through to the typed Equals after the type pattern; null or another type returns
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DashboardTile o && Equals(o);
        }
    }
}
