/*
 * Holds the most recent value change of one named tag: the tag name, its previous and current
 * string values, the time of the last update, and an EdgeType value. Every property has a setter
 * and there is a parameterless constructor, so callers can build an instance empty and fill it, or
 * change it in place later. Equality and hashing cover all five fields, while ordering is handed
 * entirely to RecordHelpers.CompareTagEdgeState.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// CLIMutable gives this record the property setters and the empty constructor shown below.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CLIMutable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class TagEdgeState : global::System.IEquatable<global::Peltemex.Core.TagEdgeState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Core.TagEdgeState>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Compared with String.Equals, which is ordinal and case-sensitive. It is the last value
        /// folded into the hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _tagName;

        /// <summary>
        /// May be null, for example after the parameterless constructor; a null value hashes to 0
        /// and equals only another null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _previousValue;

        /// <summary>
        /// Same null rules as PreviousValue.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _currentValue;

        /// <summary>
        /// Compared with DateTime.Equals, which looks only at ticks, so two times with equal ticks
        /// but a different Kind count as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::System.DateTime _lastUpdateTime;

        /// <summary>
        /// Hashed as its underlying int value and compared with ==.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Peltemex.Core.EdgeType _edgeType;

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string TagName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _tagName;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _tagName = value;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string PreviousValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _previousValue;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _previousValue = value;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string CurrentValue
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _currentValue;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _currentValue = value;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public global::System.DateTime LastUpdateTime
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _lastUpdateTime;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _lastUpdateTime = value;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public global::Peltemex.Core.EdgeType EdgeType
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _edgeType;
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set
            {
                _edgeType = value;
            }
        }

        /// <summary>
        /// Stores each argument as given, with no validation.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.TagEdgeState))]
        public TagEdgeState(string tagName, string previousValue, string currentValue, global::System.DateTime lastUpdateTime, global::Peltemex.Core.EdgeType edgeType)
        {
            _tagName = tagName;
            _previousValue = previousValue;
            _currentValue = currentValue;
            _lastUpdateTime = lastUpdateTime;
            _edgeType = edgeType;
        }

        /// <summary>
        /// Leaves both string values and the name null, LastUpdateTime at DateTime.MinValue, and
        /// EdgeType at the enum's zero value until setters run.
        /// </summary>
        public TagEdgeState()
        {
        }

        /// <summary>
        /// Prints the record with field names through the %+A pattern.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.TagEdgeState, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.TagEdgeState>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null sorts before an instance, and two nulls tie. Between two instances, which fields
        /// count and in what order is decided wholly by RecordHelpers.CompareTagEdgeState.
        /// </summary>
        public int CompareTo(global::Peltemex.Core.TagEdgeState obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return RecordHelpers.CompareTagEdgeState(this, obj, null);
                }
                return 1;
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
        /// A direct cast, so a non-null argument of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            TagEdgeState tagEdgeState = (TagEdgeState)obj;
            return this.CompareTo(tagEdgeState);
        }

        /// <summary>
        /// The comp argument is not passed on; the helper gets null as in the typed overload, so
        /// this returns the same result as CompareTo(TagEdgeState).
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            TagEdgeState tagEdgeState = (TagEdgeState)obj;
            if (this != null)
            {
                if (tagEdgeState != null)
                {
                    return RecordHelpers.CompareTagEdgeState(this, tagEdgeState, null);
                }
                return 1;
            }
            else
            {
                if (tagEdgeState != null)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Uses the same step as the other record: -1640531527 + fieldHash + (num &lt;&lt; 6) +
        /// (num &gt;&gt; 2). It starts with EdgeType and ends with TagName. For an EdgeType of
        /// value 0, the first step gives num = -1640531527. The setters mean any change to a field
        /// changes this hash, so an instance must not be mutated while it is a key in a hashed
        /// collection.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (int)_edgeType + ((num << 6) + (num >> 2));
                // The DateTime goes through the generic hash with the given comparer.
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lastUpdateTime) + ((num << 6) + (num >> 2));
                int num2 = -1640531527;
                string text = _currentValue;
                int num3;
                // Null strings contribute 0 rather than throwing.
                if (text == null)
                {
                    num3 = 0;
                }
                else
                {
                    object obj = text;
                    num3 = obj.GetHashCode();
                }

                num = num2 + num3 + ((num << 6) + (num >> 2));
                int num4 = -1640531527;
                text = _previousValue;
                int num5;
                if (text == null)
                {
                    num5 = 0;
                }
                else
                {
                    object obj = text;
                    num5 = obj.GetHashCode();
                }

                num = num4 + num5 + ((num << 6) + (num >> 2));
                int num6 = -1640531527;
                text = _tagName;
                int num7;
                if (text == null)
                {
                    num7 = 0;
                }
                else
                {
                    object obj = text;
                    num7 = obj.GetHashCode();
                }

                return num6 + num7 + ((num << 6) + (num >> 2));
            }

            return 0;
        }

        /// <summary>
        /// Delegates with F#'s generic equality comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks TagName, PreviousValue, CurrentValue, LastUpdateTime and then EdgeType, returning
        /// false at the first difference. The comp argument is never read.
        /// </summary>
        public bool Equals(global::Peltemex.Core.TagEdgeState obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (global::System.String.Equals(_tagName, obj._tagName))
                    {
                        if (global::System.String.Equals(_previousValue, obj._previousValue))
                        {
                            if (global::System.String.Equals(_currentValue, obj._currentValue))
                            {
                                if (global::System.DateTime.Equals(_lastUpdateTime, obj._lastUpdateTime))
                                {
                                    return _edgeType == obj._edgeType;
                                }

                                return false;
                            }

                            return false;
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
        /// An argument that is null or of another type gives false rather than an exception.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            TagEdgeState thisTypedB = this;
            TagEdgeState tagEdgeState = obj as TagEdgeState;
            if (tagEdgeState != null)
            {
                return thisTypedB.Equals(tagEdgeState, comp);
            }

            return false;
        }

        /// <summary>
        /// Performs the same checks as the structural overload. No field is floating-point, so
        /// there is no NaN case and the two overloads give the same answer.
        /// </summary>
        public bool Equals(global::Peltemex.Core.TagEdgeState obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (global::System.String.Equals(_tagName, obj._tagName))
                    {
                        if (global::System.String.Equals(_previousValue, obj._previousValue))
                        {
                            if (global::System.String.Equals(_currentValue, obj._currentValue))
                            {
                                if (global::System.DateTime.Equals(_lastUpdateTime, obj._lastUpdateTime))
                                {
                                    return _edgeType == obj._edgeType;
                                }

                                return false;
                            }

                            return false;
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
        /// Falls through to the typed overload after an as conversion.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagEdgeState tagEdgeState = obj as TagEdgeState;
            if (tagEdgeState != null)
            {
                return this.Equals(tagEdgeState);
            }

            return false;
        }
    }
}
