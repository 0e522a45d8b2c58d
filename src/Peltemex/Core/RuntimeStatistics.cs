/*
 * Defines three record-style types that hold runtime timing statistics, time-stamped trend samples
 * and per-call bottleneck entries, each with value equality, ordering and hashing over its fields.
 * Ordering is lexicographic: the leading fields are compared in declaration order, and the first
 * non-zero result is returned at once. RuntimeStatistics and TrendPoint pass ties on their later
 * fields to RecordHelpers. Hashing folds every field in reverse declaration order with a
 * shift-and-add step. RuntimeStatistics has setters and a parameterless constructor so serializers
 * can fill it, while TrendPoint and BottleneckInfo can be set only through their constructors.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Frozen;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Six-field statistics record that can be changed after construction through its setters.
    /// Equals and GetHashCode read all six fields, so changing one after the instance is stored as
    /// a key in a hash-based collection changes its hash and the lookup will miss it.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RuntimeStatistics : IEquatable<RuntimeStatistics>, IStructuralEquatable, IComparable<RuntimeStatistics>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are read directly by CompareTo, Equals and GetHashCode rather than
        /// through the properties; _goingTime is the first ordering key.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _goingTime;
        /// <summary>
        /// Second ordering key; a NaN here sends CompareTo to the comparer fallback and makes the
        /// == based Equals(obj, comp) return false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _average;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _stdDev;
        /// <summary>
        /// _sessionCount, _baseCount and _totalCount are not compared in CompareTo's own body;
        /// ordering beyond _average is left to RecordHelpers, while Equals(obj, comp) and
        /// GetHashCode read them directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _sessionCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _baseCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _totalCount;
        /// <summary>
        /// Plain get/set with no range check, so negative or zero values are stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int GoingTime
        {
            [DebuggerNonUserCode]
            get
            {
                return _goingTime;
            }
            [DebuggerNonUserCode]
            set
            {
                _goingTime = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double Average
        {
            [DebuggerNonUserCode]
            get
            {
                return _average;
            }
            [DebuggerNonUserCode]
            set
            {
                _average = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double StdDev
        {
            [DebuggerNonUserCode]
            get
            {
                return _stdDev;
            }
            [DebuggerNonUserCode]
            set
            {
                _stdDev = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int SessionCount
        {
            [DebuggerNonUserCode]
            get
            {
                return _sessionCount;
            }
            [DebuggerNonUserCode]
            set
            {
                _sessionCount = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int BaseCount
        {
            [DebuggerNonUserCode]
            get
            {
                return _baseCount;
            }
            [DebuggerNonUserCode]
            set
            {
                _baseCount = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int TotalCount
        {
            [DebuggerNonUserCode]
            get
            {
                return _totalCount;
            }
            [DebuggerNonUserCode]
            set
            {
                _totalCount = value;
            }
        }
        /// <summary>
        /// Copies each argument into its field without validation. The DynamicDependency attribute
        /// keeps all fields and properties from being trimmed, so reflection-based code such as a
        /// JSON serializer can still reach them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeStatistics))]
        public RuntimeStatistics(int goingTime, double average, double stdDev, int sessionCount, int baseCount, int totalCount)
        {
            _goingTime = goingTime;
            _average = average;
            _stdDev = stdDev;
            _sessionCount = sessionCount;
            _baseCount = baseCount;
            _totalCount = totalCount;
        }

        /// <summary>
        /// Leaves every field at zero; the CLIMutable attribute and serializers need this
        /// constructor to create an instance before setting properties.
        /// </summary>
        public RuntimeStatistics(){}
        /// <summary>
        /// Formats through F#'s "%+A" structured printer, which lists each field name with its
        /// value. A fresh string is built on every call.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RuntimeStatistics, string>>(
                new PrintfFormat<FSharpFunc<RuntimeStatistics, string>, Unit, string, string, RuntimeStatistics>("%+A")).Invoke(
                this);
        }
        /// <summary>
        /// Orders by _goingTime, then _average, then RecordHelpers for the remaining fields. A
        /// non-null instance sorts after a null argument.
        /// </summary>
        public int CompareTo(RuntimeStatistics obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Comparer.Default boxes both ints and compares them. For 3 against 7 it
                    // returns a negative number, and the method returns before _average is read.
                    int num = Comparer.Default.Compare(_goingTime, obj._goingTime);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // The F# generic comparer is used only in the NaN fallback below.
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    double num2 = _average;
                    double num3 = obj._average;
                    int num4;
                    // The < and > tests cover ordered values, and == covers equal values,
                    // including +0.0 against -0.0. Only when one side is NaN do all three tests
                    // fail, so the comparer decides. For example, 1.5 against NaN fails all three
                    // tests and reaches that call.
                    if (num2 < num3)
                    {
                        num4 = -1;
                    }
                    else if (num2 > num3)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = ((!(num2 == num3)) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3) : 0);
                    }

                    num = num4;
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // A tie on _goingTime and _average hands the rest of the comparison to
                    // RecordHelpers, with null as the third argument.
                    return RecordHelpers.CompareRuntimeStatisticsRest(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-RuntimeStatistics argument. A null
        /// argument passes through the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RuntimeStatistics)obj);
        }
        /// <summary>
        /// Uses the same key order as CompareTo(RuntimeStatistics), but passes the supplied
        /// comparer to the NaN fallback and to RecordHelpers' comparer-taking variant.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RuntimeStatistics runtimeStatistics = (RuntimeStatistics)obj;
            if (this != null)
            {
                if ((RuntimeStatistics)obj != null)
                {
                    int num = Comparer.Default.Compare(_goingTime, runtimeStatistics._goingTime);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    double num2 = _average;
                    double num3 = runtimeStatistics._average;
                    int num4;
                    if (num2 < num3)
                    {
                        num4 = -1;
                    }
                    else if (num2 > num3)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        // This point is reached only when _average or the other instance's
                        // _average is NaN; the caller's comparer then sets the result.
                        num4 = ((!(num2 == num3)) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3) : 0);
                    }

                    num = num4;
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return RecordHelpers.CompareRuntimeStatisticsRestWithComparer(comp, this, runtimeStatistics, null);
                }
                return 1;
            }
            if ((RuntimeStatistics)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Starts from 0 and folds each field, _totalCount first and _goingTime last, as num = C +
        /// (field + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Int fields add their raw value, while
        /// doubles are hashed through the given comparer. With _totalCount = 5, the first step
        /// gives -1640531527 + 5 = -1640531522. Overflow wraps in the default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (_totalCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_baseCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_sessionCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _stdDev) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _average) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_goingTime + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;            
        }

        /// <summary>
        /// Routes through the comparer-taking overload with F#'s GenericEqualityComparer, so both
        /// hash paths share one folding order.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the fields in declaration order and stops at the first mismatch. Doubles use
        /// plain ==, so an instance whose _average is NaN is unequal even to itself here.
        /// </summary>
        public bool Equals(RuntimeStatistics obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_goingTime == obj._goingTime)
                    {
                        if (_average == obj._average)
                        {
                            if (_stdDev == obj._stdDev)
                            {
                                if (_sessionCount == obj._sessionCount)
                                {
                                    if (_baseCount == obj._baseCount)
                                    {
                                        return _totalCount == obj._totalCount;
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
            // Reached only when this is null; that case equals only a null argument.
            return obj == null;
        }
        /// <summary>
        /// A null argument or one of another type returns false without any field being compared.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            RuntimeStatistics runtimeStatistics = this;
            RuntimeStatistics obj2 = obj as RuntimeStatistics;
            if (obj2 != null)
            {
                return runtimeStatistics.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Equality for a non-null instance is delegated entirely to
        /// RecordHelpers.EqualsRuntimeStatistics, with null as the third argument.
        /// </summary>
        public bool Equals(RuntimeStatistics obj)
        {
            if (this != null)
            {
                return RecordHelpers.EqualsRuntimeStatistics(this, obj, null);
            }
            return obj == null;
        }
        /// <summary>
        /// A null argument or one of another type returns false; otherwise the typed Equals
        /// decides.
        /// </summary>
        public sealed override bool Equals(Object obj)
        {
            RuntimeStatistics obj2 = obj as RuntimeStatistics;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// Time-stamped sample of an average, a standard deviation and a sample count. It has only
    /// getters and no parameterless constructor, so its fields change only through the constructor,
    /// and its hash stays the same once it is stored in a set or dictionary.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TrendPoint : IEquatable<TrendPoint>, IStructuralEquatable, IComparable<TrendPoint>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Compared with DateTime.Compare and DateTime.Equals, which look only at ticks. Two values
        /// with the same ticks but different DateTimeKind therefore count as equal here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime _time;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _average;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _stdDev;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _sampleCount;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime Time
        {
            [DebuggerNonUserCode]
            get
            {
                return _time;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double Average
        {
            [DebuggerNonUserCode]
            get
            {
                return _average;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double StdDev
        {
            [DebuggerNonUserCode]
            get
            {
                return _stdDev;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int SampleCount
        {
            [DebuggerNonUserCode]
            get
            {
                return _sampleCount;
            }
        }
        /// <summary>
        /// Stores the arguments without checks; a negative sample count or NaN statistics are kept
        /// as given.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TrendPoint))]
        public TrendPoint(DateTime time, double average, double stdDev, int sampleCount)
        {
            _time = time;
            _average = average;
            _stdDev = stdDev;
            _sampleCount = sampleCount;
        }
        /// <summary>
        /// Uses F#'s "%+A" structured printing, which includes the field names.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TrendPoint, string>>(new PrintfFormat<FSharpFunc<TrendPoint, string>, Unit, string, string, TrendPoint>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by _time first, so a sort puts points in chronological order. Points that share a
        /// timestamp are ordered by RecordHelpers.CompareTrendPointRest. For example, a point at
        /// 10:00 against one at 10:05 returns a negative value at once.
        /// </summary>
        public int CompareTo(TrendPoint obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = DateTime.Compare(_time, obj._time);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return RecordHelpers.CompareTrendPointRest(this, obj, null);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// A non-TrendPoint argument throws InvalidCastException; null yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((TrendPoint)obj);
        }
        /// <summary>
        /// Same chronological first key as the typed CompareTo; ties go to the comparer-taking
        /// RecordHelpers variant together with comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TrendPoint trendPoint = (TrendPoint)obj;
            if (this != null)
            {
                if ((TrendPoint)obj != null)
                {
                    int num = DateTime.Compare(_time, trendPoint._time);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return RecordHelpers.CompareTrendPointRestWithComparer(comp, this, trendPoint, null);
                }
                return 1;
            }
            if ((TrendPoint)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds _sampleCount, _stdDev, _average and then _time with the same shift-and-add step as
        /// RuntimeStatistics. The doubles and the DateTime are hashed through the supplied
        /// comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (_sampleCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _stdDev) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _average) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Timestamps are compared by ticks, then the doubles with ==. A NaN average or standard
        /// deviation therefore makes this overload return false even for identical instances.
        /// </summary>
        public bool Equals(TrendPoint obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (DateTime.Equals(_time, obj._time))
                    {
                        if (_average == obj._average)
                        {
                            if (_stdDev == obj._stdDev)
                            {
                                return _sampleCount == obj._sampleCount;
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
        public bool Equals(object obj, IEqualityComparer comp)
        {
            TrendPoint trendPoint = this;
            TrendPoint obj2 = obj as TrendPoint;
            if (obj2 != null)
            {
                return trendPoint.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Unlike Equals(obj, comp), this overload treats two NaN values as equal, so the two
        /// overloads can disagree for points that carry NaN statistics.
        /// </summary>
        public bool Equals(TrendPoint obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (DateTime.Equals(_time, obj._time))
                    {
                        double num = _average;
                        double num2 = obj._average;
                        bool flag;
                        if (num == num2)
                        {
                            flag = true;
                        }
                        else if (num != num)
                        {
                            // This branch runs only when this side is NaN. Because num2 was read
                            // from obj._average, num2 != obj._average is true only when that value
                            // is also NaN. Both NaN gives true; NaN against 2.0 gives 2.0 != 2.0,
                            // which is false.
                            flag = num2 != obj._average;
                        }
                        else
                        {
                            flag = false;
                        }
                        if (flag)
                        {
                            num = _stdDev;
                            num2 = obj._stdDev;
                            bool flag2;
                            if (num == num2)
                            {
                                flag2 = true;
                            }
                            else if (num != num)
                            {
                                // The same NaN rule is applied to _stdDev before _sampleCount is
                                // checked.
                                flag2 = num2 != obj._stdDev;
                            }
                            else
                            {
                                flag2 = false;
                            }
                            if (flag2)
                            {
                                return _sampleCount == obj._sampleCount;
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
        /// A null argument or one of another type returns false; otherwise the NaN-tolerant typed
        /// Equals decides.
        /// </summary>
        public sealed override bool Equals(Object obj)
        {
            TrendPoint obj2 = obj as TrendPoint;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// Names a call together with a BottleneckType, a value and an impact. The instance cannot be
    /// changed after construction, and ordering groups entries by call name first.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class BottleneckInfo : IEquatable<BottleneckInfo>, IStructuralEquatable, IComparable<BottleneckInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// May be null. string.CompareOrdinal and string.Equals both accept null, and GetHashCode
        /// maps null to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _callName;
        /// <summary>
        /// Compared, hashed and checked for equality through BottleneckType's own comparer-taking
        /// members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BottleneckType _bottleneckType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _value;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _impact;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string CallName
        {
            [DebuggerNonUserCode]
            get
            {
                return _callName;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public BottleneckType BottleneckType
        {
            [DebuggerNonUserCode]
            get
            {
                return _bottleneckType;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double Value
        {
            [DebuggerNonUserCode]
            get
            {
                return _value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double Impact
        {
            [DebuggerNonUserCode]
            get
            {
                return _impact;
            }
        }
        /// <summary>
        /// Stores callName as given, null included; none of the four values is validated.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BottleneckInfo))]
        public BottleneckInfo(string callName, BottleneckType bottleneckType, double value, double impact)
        {
            _callName = callName;
            _bottleneckType = bottleneckType;
            _value = value;
            _impact = impact;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BottleneckInfo, string>>(new PrintfFormat<FSharpFunc<BottleneckInfo, string>, Unit, string, string, BottleneckInfo>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic order: _callName by ordinal character codes, then _bottleneckType, then
        /// _value, then _impact. Because the comparison is ordinal, "Zeta" sorts before "alpha"
        /// ('Z' is 90, 'a' is 97), and a null name sorts before any string.
        /// </summary>
        public int CompareTo(BottleneckInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = string.CompareOrdinal(_callName, obj._callName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // The F# generic comparer is passed to BottleneckType's comparer-taking
                    // CompareTo.
                    num = _bottleneckType.CompareTo(obj._bottleneckType, genericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // The same generic comparer is fetched again, here for the NaN fallback on
                    // _value.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    double num2 = _value;
                    double num3 = obj._value;
                    int num4;
                    if (num2 < num3)
                    {
                        num4 = -1;
                    }
                    else if (num2 > num3)
                    {
                        num4 = 1;
                    }
                    else
                    {
                        num4 = ((!(num2 == num3)) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3) : 0);
                    }

                    num = num4;
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // _impact is the last key, so its result is returned directly instead of being
                    // checked for a tie.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    num2 = _impact;
                    num3 = obj._impact;
                    if (num2 < num3)
                    {
                        return -1;
                    }
                    if (num2 > num3)
                    {
                        return 1;
                    }
                    if (num2 == num3)
                    {
                        return 0;
                    }
                    // Reached only when an _impact is NaN, because a NaN fails the <, > and ==
                    // tests.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }
        public int CompareTo(object obj)
        {
            return CompareTo((BottleneckInfo)obj);
        }
        /// <summary>
        /// Uses the same four keys as the typed CompareTo, but the caller's comparer is passed to
        /// BottleneckType.CompareTo and to both NaN fallbacks.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            BottleneckInfo bottleneckInfo = (BottleneckInfo)obj;
            if (this != null)
            {
                if ((BottleneckInfo)obj != null)
                {
                    int num = string.CompareOrdinal(_callName, bottleneckInfo._callName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = _bottleneckType.CompareTo(bottleneckInfo._bottleneckType, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    double num3 = _value;
                    double num4 = bottleneckInfo._value;
                    int num5;
                    if (num3 < num4)
                    {
                        num5 = -1;
                    }
                    else if (num3 > num4)
                    {
                        num5 = 1;
                    }
                    else
                    {
                        num5 = ((!(num3 == num4)) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, num4) : 0);
                    }

                    num = num5;
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num3 = _impact;
                    num4 = bottleneckInfo._impact;
                    if (num3 < num4)
                    {
                        return -1;
                    }
                    if (num3 > num4)
                    {
                        return 1;
                    }
                    if (num3 == num4)
                    {
                        return 0;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, num4);
                }
                return 1;
            }
            if ((BottleneckInfo)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds _impact, _value, _bottleneckType and then _callName. A null name contributes 0.
        /// string.GetHashCode is randomized per process on modern .NET, so these hashes must not be
        /// stored or compared across runs.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _impact) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _value) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (_bottleneckType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (((_callName == null) ? 0 : _callName.GetHashCode()) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Names are compared ordinally, the bottleneck type through comp, and both doubles with
        /// ==. A NaN _value or _impact therefore makes the result false.
        /// </summary>
        public bool Equals(BottleneckInfo obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (_bottleneckType.Equals(obj._bottleneckType, comp))
                        {
                            if (_value == obj._value)
                            {
                                return _impact == obj._impact;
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
        public bool Equals(object obj, IEqualityComparer comp)
        {
            BottleneckInfo bottleneckInfo = this;
            BottleneckInfo obj2 = obj as BottleneckInfo;
            if (obj2 != null)
            {
                return bottleneckInfo.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Compares the bottleneck type through its own typed Equals with no comparer. The two
        /// doubles are NaN-tolerant in the same way as TrendPoint.Equals: NaN matches NaN.
        /// </summary>
        public bool Equals(BottleneckInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(_callName, obj._callName))
                    {
                        if (_bottleneckType.Equals(obj._bottleneckType))
                        {
                            double num = _value;
                            double num2 = obj._value;
                            bool flag;
                            if (num == num2)
                            {
                                flag = true;
                            }
                            else if (num != num)
                            {
                                flag = num2 != obj._value;
                            }
                            else
                            {
                                flag = false;
                            }
                            if (flag)
                            {
                                num = _impact;
                                num2 = obj._impact;
                                if (num == num2)
                                {
                                    return true;
                                }
                                // This side's _impact is NaN here. The result is true only when
                                // obj._impact is NaN as well, because num2 is that same field.
                                if (num != num)
                                {
                                    return num2 != obj._impact;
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
        /// A null argument or one of another type returns false; otherwise the typed Equals
        /// decides.
        /// </summary>
        public sealed override bool Equals(Object obj)
        {
            BottleneckInfo obj2 = obj as BottleneckInfo;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return false;
        }
    }
}
