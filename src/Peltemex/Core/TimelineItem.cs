/*
 * Places a call on a timeline as an immutable F# record: a call name, a start offset, an optional
 * end offset and a lane number. The constructor only stores its arguments. Equality, hashing and
 * ordering all walk the same four fields, so items that compare as 0 also share a hash and test
 * equal. The structural overloads pass their comparer only to the optional end offset, since the
 * string and integer fields are compared directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed class TimelineItem : IEquatable<TimelineItem>, IStructuralEquatable, IComparable<TimelineItem>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _callName;

        /// <summary>
        /// An integer offset. Its unit and origin are set by whoever builds the item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _relativeStart;

        /// <summary>
        /// None marks an item with no end offset, and it sorts before any Some.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<int> _relativeEnd;

        /// <summary>
        /// Compared and hashed as a plain integer; no range is enforced.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _lane;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string CallName => _callName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int RelativeStart => _relativeStart;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<int> RelativeEnd => _relativeEnd;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Lane => _lane;

        /// <summary>
        /// Stores the arguments unchecked. A null call name is accepted and handled by the ordinal
        /// compare, string.Equals and the 0 hash below.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.TimelineItem))]
        public TimelineItem(string callName, int relativeStart, FSharpOption<int> relativeEnd, int lane)
        {
            _callName = callName;
            _relativeStart = relativeStart;
            _relativeEnd = relativeEnd;
            _lane = lane;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TimelineItem, string>, Unit, string, string, TimelineItem>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by call name (ordinal), then start offset, end offset and lane, and returns at
        /// the first field that differs.
        /// </summary>
        public int CompareTo(TimelineItem obj)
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
            result = string.CompareOrdinal(_callName, obj._callName);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            int startResult;
            int thisStart = _relativeStart;
            int otherStart = obj._relativeStart;
            // (a > b) - (a < b) gives -1, 0 or 1 and cannot overflow the way a - b could. For
            // example, a start of 5 against 9 gives 0 - 1 = -1.
            startResult = ((thisStart > otherStart) ? 1 : 0) - ((thisStart < otherStart) ? 1 : 0);
            if (startResult < 0)
            {
                return startResult;
            }
            else if (startResult > 0)
            {
                return startResult;
            }

            // Under F# generic comparison, None sorts before Some.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _relativeEnd, obj._relativeEnd);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            int thisLane = _lane;
            int otherLane = obj._lane;
            // Lane is the last tiebreaker, so two items differing only in lane sort by lane
            // number.
            return ((thisLane > otherLane) ? 1 : 0) - ((thisLane < otherLane) ? 1 : 0);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TimelineItem)obj);
        }

        /// <summary>
        /// Uses the same order as CompareTo(TimelineItem). The supplied comparer only reaches the
        /// optional end offset, and a non-TimelineItem argument fails at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TimelineItem other = (TimelineItem)obj;
            if (this == null)
            {
                if ((TimelineItem)obj == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if ((TimelineItem)obj == null)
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

            int startResult;
            int thisStart = _relativeStart;
            int otherStart = other._relativeStart;
            startResult = ((thisStart > otherStart) ? 1 : 0) - ((thisStart < otherStart) ? 1 : 0);
            if (startResult < 0)
            {
                return startResult;
            }
            else if (startResult > 0)
            {
                return startResult;
            }

            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _relativeEnd, other._relativeEnd);
            if (result < 0)
            {
                return result;
            }
            else if (result > 0)
            {
                return result;
            }

            int thisLane = _lane;
            int otherLane = other._lane;
            return ((thisLane > otherLane) ? 1 : 0) - ((thisLane < otherLane) ? 1 : 0);
        }

        /// <summary>
        /// Folds lane, end offset, start offset and call name in that order, using hash = constant
        /// + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)) with unchecked wraparound.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            int hash = 0;
            // An int is used as its own hash value.
            hash = -1640531527 + (_lane + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _relativeEnd) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (_relativeStart + ((hash << 6) + (hash >> 2)));
            return -1640531527 + (((!(_callName == null)) ? _callName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks call name, start, end and lane in turn and stops at the first mismatch. Only the
        /// end offset goes through comp.
        /// </summary>
        public bool Equals(TimelineItem obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (_relativeStart == obj._relativeStart)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _relativeEnd, obj._relativeEnd))
                            {
                                return _lane == obj._lane;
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
            TimelineItem timelineItem = this;
            TimelineItem timelineItem2 = obj as TimelineItem;
            if (timelineItem2 != null)
            {
                return timelineItem.Equals(timelineItem2, comp);
            }

            return false;
        }

        /// <summary>
        /// Uses F# equivalence-relation equality for the optional end offset. For an int option
        /// this gives the same answer as the comparer overload with the default comparer.
        /// </summary>
        public bool Equals(TimelineItem obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (_relativeStart == obj._relativeStart)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_relativeEnd, obj._relativeEnd))
                            {
                                return _lane == obj._lane;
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
        /// Returns false for null or any other type instead of throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            TimelineItem timelineItem = obj as TimelineItem;
            if (timelineItem != null)
            {
                return Equals(timelineItem);
            }

            return false;
        }
    }
}
