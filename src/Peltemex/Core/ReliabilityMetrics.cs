/*
 * Holds six reliability figures as an immutable value and gives it value equality, ordering and
 * hashing, so it can be sorted or used as a key. The constructor copies its arguments straight
 * into readonly fields, so nothing ties availability or the failure rate to the other fields.
 * Ordering compares the fields one by one in declaration order, while hashing folds the same
 * fields in reverse order through CombineHash. The interface overloads all lead into CompareWith,
 * GetHashCode(IEqualityComparer) and the two typed Equals methods, and those two Equals methods
 * treat NaN fields differently.
 */
namespace Peltemex.Core;

using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.OptimizedClosures;
using static Microsoft.FSharp.Core.Operators;

[global::System.Serializable]
[global::Microsoft.FSharp.Core.Struct]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public readonly struct ReliabilityMetrics : IEquatable<ReliabilityMetrics>, IComparable<ReliabilityMetrics>, IComparable, IStructuralEquatable, IStructuralComparable
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double mTBF;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double mTTR;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double availability;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double failureRate;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int totalFailures;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double totalDowntime;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReliabilityMetrics))]
    public ReliabilityMetrics(double mTBF, double mTTR, double availability, double failureRate, int totalFailures, double totalDowntime)
    {
        this.mTBF = mTBF;
        this.mTTR = mTTR;
        this.availability = availability;
        this.failureRate = failureRate;
        this.totalFailures = totalFailures;
        this.totalDowntime = totalDowntime;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public double MTBF
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return mTBF;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public double MTTR
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return mTTR;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public double Availability
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return availability;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public double FailureRate
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return failureRate;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public int TotalFailures
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return totalFailures;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public double TotalDowntime
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return totalDowntime;
        }
    }

    public override string ToString()
    {
        // Renders the value through the F# "%+A" structured formatter, so the text reflects the
        // record fields; the format is rebuilt and invoked on every call.
        var format = new PrintfFormat<FSharpFunc<ReliabilityMetrics, string>, Unit, string, string, ReliabilityMetrics>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReliabilityMetrics, string>>(format).Invoke(this);
    }

    /// <summary>
    /// The three ordinary tests settle every pair without NaN; for example, 2.0 against 3.5 returns
    /// -1 at the first test. Only when x or y is NaN do all three tests fail, and the result is
    /// then left to comp.
    /// </summary>
    private static int CompareDouble(double x, double y, IComparer comp)
    {
        if (x < y)
        {
            return -1;
        }
        if (x > y)
        {
            return 1;
        }
        if (x == y)
        {
            return 0;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
    }

    public int CompareTo(ReliabilityMetrics obj)
    {
        return CompareWith(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// Unboxing throws InvalidCastException when obj is another type and NullReferenceException
    /// when it is null; no rule here sorts null first.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((ReliabilityMetrics)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareWith((ReliabilityMetrics)obj, comp);
    }

    /// <summary>
    /// The first field that compares nonzero decides the result, so MTBF dominates and
    /// TotalDowntime only breaks full ties. For example, MTBF 100 against 100 and MTTR 2 against 5
    /// returns -1 without looking at later fields. Reordering these steps changes the sort order
    /// every caller sees.
    /// </summary>
    private int CompareWith(ReliabilityMetrics other, IComparer comp)
    {
        int result = CompareDouble(mTBF, other.mTBF, comp);
        if (result != 0)
        {
            return result;
        }

        result = CompareDouble(mTTR, other.mTTR, comp);
        if (result != 0)
        {
            return result;
        }

        result = CompareDouble(availability, other.availability, comp);
        if (result != 0)
        {
            return result;
        }

        result = CompareDouble(failureRate, other.failureRate, comp);
        if (result != 0)
        {
            return result;
        }

        result = totalFailures.CompareTo(other.totalFailures);
        if (result != 0)
        {
            return result;
        }

        return CompareDouble(totalDowntime, other.totalDowntime, comp);
    }

    /// <summary>
    /// Shifts the running hash to spread its earlier bits, then adds the field value and the
    /// constant, wrapping on overflow in the default unchecked context. For example, CombineHash(0,
    /// 5) = -1640531527 + 5 + 0 = -1640531522.
    /// </summary>
    private static int CombineHash(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Starts at 0 and folds the fields from TotalDowntime back to MTBF. The int goes in directly,
    /// while each double is hashed through comp. Values that are equal under this comparer must
    /// hash alike, so any field added to Equals has to be added here as well.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, totalDowntime));
        hash = CombineHash(hash, totalFailures);
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, failureRate));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, availability));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mTTR));
        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mTBF));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses plain == on every field and never consults comp, so a NaN field makes two otherwise
    /// identical values unequal here.
    /// </summary>
    public bool Equals(ReliabilityMetrics obj, IEqualityComparer comp)
    {
        return mTBF == obj.mTBF
            && mTTR == obj.mTTR
            && availability == obj.availability
            && failureRate == obj.failureRate
            && totalFailures == obj.totalFailures
            && totalDowntime == obj.totalDowntime;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ReliabilityMetrics other)
        {
            return Equals(other, comp);
        }
        return false;
    }

    /// <summary>
    /// Counts two NaNs as equal so that Equals(ReliabilityMetrics) stays reflexive for NaN fields;
    /// for all other values, == alone decides.
    /// </summary>
    private static bool SameDouble(double x, double y)
    {
        return x == y || (double.IsNaN(x) && double.IsNaN(y));
    }

    /// <summary>
    /// Serves IEquatable callers and Equals(object). It checks the same fields as the comparer
    /// overload, but SameDouble makes a NaN in both values count as a match.
    /// </summary>
    public bool Equals(ReliabilityMetrics obj)
    {
        return SameDouble(mTBF, obj.mTBF)
            && SameDouble(mTTR, obj.mTTR)
            && SameDouble(availability, obj.availability)
            && SameDouble(failureRate, obj.failureRate)
            && totalFailures == obj.totalFailures
            && SameDouble(totalDowntime, obj.totalDowntime);
    }

    /// <summary>
    /// Returns false for null and for a boxed value of any other type.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is ReliabilityMetrics other)
        {
            return Equals(other);
        }
        return false;
    }
}
