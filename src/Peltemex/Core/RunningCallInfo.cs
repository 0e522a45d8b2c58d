/*
 * Holds a read-only snapshot of one call: its name, the flow it belongs to, a Status4 state, an
 * optional start time, an optional elapsed time in milliseconds, and a progress number. The
 * constructor sets all six fields, and the properties only have getters, so an instance does not
 * change after it is built. Equality checks every field in declaration order, and hashing folds
 * every field into one int. Ordering compares CallName and then FlowName ordinally, and only on a
 * tie on both does it hand the remaining fields to RecordHelpers.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Tagged as a record type. The Field index in each property's CompilationMapping attribute, 0
    /// to 5, gives that field's position and matches the constructor's parameter order.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RunningCallInfo : global::System.IEquatable<global::Peltemex.Core.RunningCallInfo>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Core.RunningCallInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// First key for both equality and ordering. The constructor does not check it, so it may
        /// be null, and a null value hashes to 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _callName;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _flowName;

        /// <summary>
        /// Hashed by casting to int, so the enum's numeric value feeds the hash, not its name.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Peltemex.Core.Status4 _state;

        /// <summary>
        /// None when no start time is known. Equality compares the option values, so two None
        /// values count as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> _startedAt;

        /// <summary>
        /// Optional like StartedAt. It is compared as an option, never unwrapped here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<double> _elapsedMs;

        /// <summary>
        /// No range check is made here. A NaN value is treated differently by the two typed Equals
        /// overloads below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _progress;

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string CallName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _callName;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string FlowName
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _flowName;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public global::Peltemex.Core.Status4 State
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _state;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> StartedAt
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _startedAt;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public global::Microsoft.FSharp.Core.FSharpOption<double> ElapsedMs
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _elapsedMs;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public double Progress
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _progress;
            }
        }

        /// <summary>
        /// Stores each argument unchanged, with no null or range checks. DynamicDependency keeps
        /// every field and property of this type visible to reflection after trimming.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.RunningCallInfo))]
        public RunningCallInfo(string callName, string flowName, global::Peltemex.Core.Status4 state, global::Microsoft.FSharp.Core.FSharpOption<global::System.DateTime> startedAt, global::Microsoft.FSharp.Core.FSharpOption<double> elapsedMs, double progress)
        {
            _callName = callName;
            _flowName = flowName;
            _state = state;
            _startedAt = startedAt;
            _elapsedMs = elapsedMs;
            _progress = progress;
        }

        /// <summary>
        /// The %+A pattern prints the record with each field shown by name, using F# structured
        /// formatting.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.RunningCallInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Core.RunningCallInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders null before any instance and treats two nulls as equal. Between two instances,
        /// CallName is compared with String.CompareOrdinal, which goes by UTF-16 code units and is
        /// case-sensitive. For example, "Beta" sorts before "alpha" because 'B' (66) is less than
        /// 'a' (97). Only a tie on CallName moves on to FlowName, and only a tie on both reaches
        /// the helper.
        /// </summary>
        public int CompareTo(global::Peltemex.Core.RunningCallInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int result;
                    global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    result = global::System.String.CompareOrdinal(_callName, obj._callName);
                    if (result < 0)
                    {
                        return result;
                    }

                    if (result > 0)
                    {
                        return result;
                    }

                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    int result2;
                    result2 = global::System.String.CompareOrdinal(_flowName, obj._flowName);
                    if (result2 < 0)
                    {
                        return result2;
                    }

                    if (result2 > 0)
                    {
                        return result2;
                    }

                    // Both names matched, so the order of the remaining fields comes from
                    // RecordHelpers.CompareRunningCallInfoRest.
                    return RecordHelpers.CompareRunningCallInfoRest(this, obj, null);
                }

                // A non-null instance compared with a null argument sorts after it.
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
        /// Uses a direct cast, so a non-null argument of another type throws InvalidCastException.
        /// A null argument passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            RunningCallInfo other = (RunningCallInfo)obj;
            return this.CompareTo(other);
        }

        /// <summary>
        /// Same name ordering as the typed overload, but the caller's comparer is passed on to the
        /// helper for the remaining fields.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            RunningCallInfo other = (RunningCallInfo)obj;
            if (this != null)
            {
                if ((RunningCallInfo)obj != null)
                {
                    int result = global::System.String.CompareOrdinal(_callName, other._callName);
                    if (result < 0)
                    {
                        return result;
                    }

                    if (result > 0)
                    {
                        return result;
                    }

                    int result2 = global::System.String.CompareOrdinal(_flowName, other._flowName);
                    if (result2 < 0)
                    {
                        return result2;
                    }

                    if (result2 > 0)
                    {
                        return result2;
                    }

                    // Only this path hands comp on; the name checks above always use ordinal
                    // comparison whatever comparer is given.
                    return RecordHelpers.CompareRunningCallInfoRestWithComparer(comp, this, other, null);
                }

                return 1;
            }
            else
            {
                if ((RunningCallInfo)obj != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Folds the fields into one int, starting from Progress and ending with CallName. Each
        /// step computes -1640531527 + fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2), so the
        /// result depends on field order. On the first step num is 0, so both shift terms are 0 and
        /// num becomes -1640531527 plus the hash of Progress.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _progress) + ((num << 6) + (num >> 2));
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _elapsedMs) + ((num << 6) + (num >> 2));
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _startedAt) + ((num << 6) + (num >> 2));
                // The enum is cast to int and added directly, with no comparer call.
                num = -1640531527 + (int)_state + ((num << 6) + (num >> 2));
                int num2 = -1640531527;
                string text = _flowName;
                int num3;
                // A null FlowName contributes 0 instead of calling GetHashCode on null.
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
                text = _callName;
                // Same null rule for CallName, whose step produces the final hash value.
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

                return num4 + num5 + ((num << 6) + (num >> 2));
            }

            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload, using F#'s generic equality comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the fields in order and returns false at the first mismatch; a null argument
        /// also gives false. The option fields go through the given comparer, but Progress is
        /// compared with ==, so on this path a NaN progress never matches, not even another NaN.
        /// </summary>
        public bool Equals(global::Peltemex.Core.RunningCallInfo obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (global::System.String.Equals(_callName, obj._callName))
                    {
                        if (global::System.String.Equals(_flowName, obj._flowName))
                        {
                            if (_state == obj._state)
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _startedAt, obj._startedAt))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _elapsedMs, obj._elapsedMs))
                                    {
                                        return _progress == obj._progress;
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

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Uses as, so an argument that is null or of another type gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            RunningCallInfo thisTypedB = this;
            RunningCallInfo runningCallInfo = obj as RunningCallInfo;
            if (runningCallInfo != null)
            {
                return thisTypedB.Equals(runningCallInfo, comp);
            }

            return false;
        }

        /// <summary>
        /// Checks the same fields in the same order as the structural overload. The options use the
        /// ER equality intrinsic instead of a comparer, and Progress has an explicit NaN rule.
        /// </summary>
        public bool Equals(global::Peltemex.Core.RunningCallInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (global::System.String.Equals(_callName, obj._callName))
                    {
                        if (global::System.String.Equals(_flowName, obj._flowName))
                        {
                            if (_state == obj._state)
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_startedAt, obj._startedAt))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_elapsedMs, obj._elapsedMs))
                                    {
                                        double num = _progress;
                                        double num2 = obj._progress;
                                        // Equal numbers, including 0.0 against -0.0, match at
                                        // once.
                                        if (num == num2)
                                        {
                                            return true;
                                        }

                                        // num != num is true only for NaN. In that case the result
                                        // is whether the other progress is also NaN, so two
                                        // records that both have NaN progress are equal here and
                                        // Equals stays reflexive.
                                        if (num != num)
                                        {
                                            return num2 != num2;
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

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Routes through the typed overload, so a lookup through object.Equals gets the NaN-aware
        /// rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            RunningCallInfo runningCallInfo = obj as RunningCallInfo;
            if (runningCallInfo != null)
            {
                return this.Equals(runningCallInfo);
            }

            return false;
        }
    }
}
