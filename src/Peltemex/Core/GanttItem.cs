/*
 * Holds one Gantt chart entry as an immutable F# record: a call name, a flow name, a start time,
 * an optional end time, an optional duration in milliseconds, a state string and a ColorClass. The
 * constructor only stores its arguments. Equality, hashing and ordering all walk the same seven
 * fields, so two items that compare as 0 also share a hash and test equal. Each operation has two
 * entry points: a plain one that uses the F# default comparers, and a structural one whose
 * comparer reaches only the option fields and ColorClass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// All seven values live in the internal fields below and are exposed read-only. Every
    /// equality, hash and ordering method reads those fields directly and never goes through the
    /// properties.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed class GanttItem : IEquatable<GanttItem>, IStructuralEquatable, IComparable<GanttItem>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _callName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _flowName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime _startTime;

        /// <summary>
        /// None marks an item with no end time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<DateTime> _endTime;

        /// <summary>
        /// None marks an item with no known duration. Nothing here ties this value to the gap
        /// between StartTime and EndTime.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<double> _durationMs;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _state;

        /// <summary>
        /// Only this type's CompareTo, Equals and GetHashCode overloads are used, and each receives
        /// the caller's comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ColorClass _colorClass;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string CallName => _callName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string FlowName => _flowName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTime StartTime => _startTime;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<DateTime> EndTime => _endTime;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<double> DurationMs => _durationMs;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string State => _state;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public ColorClass ColorClass => _colorClass;

        /// <summary>
        /// Nothing is checked, so null strings are stored as given. The comparisons and hashes
        /// below all accept them: CompareOrdinal sorts null first, static string.Equals matches
        /// null with null, and the hash counts a null string as 0.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.GanttItem))]
        public GanttItem(string callName, string flowName, DateTime startTime, FSharpOption<DateTime> endTime, FSharpOption<double> durationMs, string state, ColorClass colorClass)
        {
            _callName = callName;
            _flowName = flowName;
            _startTime = startTime;
            _endTime = endTime;
            _durationMs = durationMs;
            _state = state;
            _colorClass = colorClass;
        }

        public override string ToString()
        {
            // F# "%+A" formatting prints the record's fields with their names.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<GanttItem, string>, Unit, string, string, GanttItem>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by call name, flow name, start time, end time, duration, state and then colour,
        /// and returns at the first field that differs. Only the sign of the result counts, because
        /// CompareOrdinal can return any magnitude.
        /// </summary>
        public int CompareTo(GanttItem obj)
        {
            if (this == null)
            {
                if (obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (obj == null)
            {
                return 1;
            }

            int result;
            // Ordinal order compares UTF-16 code units with no culture rules. For example, "Zeta"
            // sorts before "alpha" because 'Z' (90) is below 'a' (97).
            result = string.CompareOrdinal(_callName, obj._callName);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_flowName, obj._flowName);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            // DateTime.Compare looks only at ticks, so two times with the same ticks but different
            // Kind count as equal here and in Equals.
            result = DateTime.Compare(_startTime, obj._startTime);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            int durationResult;
            // F# generic comparison puts None before any Some, so an item without an end time
            // sorts ahead of one with an end time when all earlier fields match.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _endTime, obj._endTime);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            durationResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _durationMs, obj._durationMs);
            if (durationResult < 0)
            {
                return durationResult;
            }
            else if (durationResult > 0)
            {
                return durationResult;
            }

            result = string.CompareOrdinal(_state, obj._state);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            ColorClass thisColor = _colorClass;
            ColorClass otherColor = obj._colorClass;
            // ColorClass is the last tiebreaker and is given the default F# generic comparer.
            return thisColor.CompareTo(otherColor, genericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((GanttItem)obj);
        }

        /// <summary>
        /// Uses the same field order as CompareTo(GanttItem), but the supplied comparer goes to the
        /// option fields and ColorClass. Strings and start times still use ordinal and tick
        /// comparison. A non-GanttItem argument fails at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            GanttItem other = (GanttItem)obj;
            if (this == null)
            {
                if ((GanttItem)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if ((GanttItem)obj == null)
            {
                return 1;
            }

            int result = string.CompareOrdinal(_callName, other._callName);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_flowName, other._flowName);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            result = DateTime.Compare(_startTime, other._startTime);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            int durationResult;
            // This is the only place the caller's comparer affects the result; strings and dates
            // above ignore it.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _endTime, other._endTime);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            durationResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _durationMs, other._durationMs);
            if (durationResult < 0)
            {
                return durationResult;
            }
            else if (durationResult > 0)
            {
                return durationResult;
            }

            result = string.CompareOrdinal(_state, other._state);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            ColorClass thisColor = _colorClass;
            ColorClass otherColor = other._colorClass;
            return thisColor.CompareTo(otherColor, comp);
        }

        /// <summary>
        /// Folds the fields in reverse declaration order, from colour back to call name. Each step
        /// computes hash = constant + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), and
        /// overflow wraps because C# arithmetic is unchecked by default.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            int hash = 0;
            hash = -1640531527 + (_colorClass.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // Strings use their own GetHashCode rather than comp, which matches Equals testing
            // them with string.Equals.
            hash = -1640531527 + (((!(_state == null)) ? _state.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _durationMs) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _endTime) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _startTime) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((!(_flowName == null)) ? _flowName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            return -1640531527 + (((!(_callName == null)) ? _callName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in the same order as CompareTo and stops at the first mismatch.
        /// Strings and dates ignore comp, while the option fields and ColorClass are compared
        /// through it.
        /// </summary>
        public bool Equals(GanttItem obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (string.Equals(_flowName, obj._flowName))
                        {
                            if (DateTime.Equals(_startTime, obj._startTime))
                            {
                                // How Some NaN durations or end values compare depends on comp.
                                // With the F# default equality comparer, NaN does not equal NaN.
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _endTime, obj._endTime))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _durationMs, obj._durationMs))
                                    {
                                        if (string.Equals(_state, obj._state))
                                        {
                                            ColorClass thisColor = _colorClass;
                                            ColorClass otherColor = obj._colorClass;
                                            return thisColor.Equals(otherColor, comp);
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            GanttItem ganttItem = this;
            GanttItem ganttItem2 = obj as GanttItem;
            if (ganttItem2 != null)
            {
                return ganttItem.Equals(ganttItem2, comp);
            }

            return false;
        }

        /// <summary>
        /// Uses F# equivalence-relation equality for the options, under which a Some NaN duration
        /// equals itself. That keeps an item equal to itself, which matters when it is a dictionary
        /// key.
        /// </summary>
        public bool Equals(GanttItem obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (string.Equals(_flowName, obj._flowName))
                        {
                            if (DateTime.Equals(_startTime, obj._startTime))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_endTime, obj._endTime))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_durationMs, obj._durationMs))
                                    {
                                        if (string.Equals(_state, obj._state))
                                        {
                                            return _colorClass.Equals(obj._colorClass);
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Returns false for null or any other type; only a GanttItem reaches the field-by-field
        /// check.
        /// </summary>
        public override bool Equals(object obj)
        {
            GanttItem ganttItem = obj as GanttItem;
            if (ganttItem != null)
            {
                return Equals(ganttItem);
            }

            return false;
        }
    }
}
