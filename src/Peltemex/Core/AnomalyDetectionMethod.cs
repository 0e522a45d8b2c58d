/*
 * Represents a closed choice among three anomaly detection methods, each a single shared instance
 * identified by an integer tag: 0 for threshold, 1 for z-score and 2 for moving average. Callers
 * get a value from the static properties and test it with the Is properties or Tag. Equality,
 * ordering and hashing all reduce to the tag alone, so two non-null values are equal exactly when
 * their tags match and they sort in tag order. Text output for ToString and the debugger uses F#
 * structured printing from FSharp.Core.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Anomaly detection method.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(
    global::System.Runtime.InteropServices.LayoutKind.Auto,
    CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class AnomalyDetectionMethod :
    global::System.IEquatable<AnomalyDetectionMethod>
    , global::System.Collections.IStructuralEquatable
    , global::System.IComparable<AnomalyDetectionMethod>
    , global::System.IComparable
    , global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// The only instance state, 0, 1 or 2 for the three cases in this file, fixed in the
    /// constructor and read by every comparison and hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Exposes the case number so callers can switch on it; the Is properties compare against this
    /// value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _tag;
        }
    }

    /// <summary>
    /// Internal, so code outside the assembly cannot create new cases; in this file it runs only
    /// for the three static instances. The DynamicDependency attribute keeps fields, properties and
    /// nested types from being trimmed, because %A printing reads them by reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(AnomalyDetectionMethod))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal AnomalyDetectionMethod(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class, formatting the value with F# %A structured
    /// printing.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString<
            FSharpFunc<AnomalyDetectionMethod, string>
        >(new global::Microsoft.FSharp.Core.PrintfFormat<
            global::Microsoft.FSharp.Core.FSharpFunc<AnomalyDetectionMethod, string>,
            global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Threshold-based detection (e.g., above/below fixed limits)
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static AnomalyDetectionMethod ThresholdBased
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
            global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        get
        {
            return _unique_ThresholdBased;
        }
    }

    /// <summary>
    /// One shared instance per case, built during type initialization and returned by
    /// ThresholdBased, so every caller gets the same reference.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AnomalyDetectionMethod _unique_ThresholdBased =
      new AnomalyDetectionMethod(0);

    /// <summary>
    /// Returns <c>true</c> if this is a <c>ThresholdBased</c> value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsThresholdBased
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return Tag == 0;
        }
    }

    /// <summary>
    /// Z-score based detection
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static AnomalyDetectionMethod ZScoreBased
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
            global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        get
        {
            return _unique_ZScoreBased;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AnomalyDetectionMethod _unique_ZScoreBased =
      new AnomalyDetectionMethod(1);

    /// <summary>
    /// Returns <c>true</c> if this is a <c>ZScoreBased</c> value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsZScoreBased
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return Tag == 1;
        }
    }

    /// <summary>
    /// Moving average based detection
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static AnomalyDetectionMethod MovingAverage
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
            global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        get
        {
            return _unique_MovingAverage;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly AnomalyDetectionMethod _unique_MovingAverage =
      new AnomalyDetectionMethod(2);

    /// <summary>
    /// Returns <c>true</c> if this is a <c>MovingAverage</c> value.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsMovingAverage
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return Tag == 2;
        }
    }

    /// <summary>
    /// Uses %A structured formatting, so a case prints as its name, e.g. ZScoreBased.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<
            FSharpFunc<AnomalyDetectionMethod, string>
        >(new global::Microsoft.FSharp.Core.PrintfFormat<
            global::Microsoft.FSharp.Core.FSharpFunc<AnomalyDetectionMethod, string>,
            global::Microsoft.FSharp.Core.Unit, string, string, AnomalyDetectionMethod>("%+A")).Invoke(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CompareTo(AnomalyDetectionMethod obj)
    {
        // Null sorts before any value; otherwise the result is the tag difference. For example,
        // MovingAverage (2) against ThresholdBased (0) gives 2, and the reverse gives -2. With
        // tags 0 to 2 the subtraction stays small.
        return this == null
            ? obj == null ? 0 : -1
            : obj == null
                ? 1
                : _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CompareTo(object obj)
    {
        // Casts with no type check, so a non-null argument of another type throws
        // InvalidCastException; null reaches the typed overload and yields 1.
        return CompareTo((AnomalyDetectionMethod)obj);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CompareTo(
        object obj, global::System.Collections.IComparer comp)
    {
        // The comparer is not used, because the cases carry no data and tag order is the whole
        // comparison, as in the typed CompareTo.
        AnomalyDetectionMethod other = (AnomalyDetectionMethod)obj;

        return this == null
            ? other == null ? 0 : -1
            : other == null
                ? 1
                : _tag == other._tag ? 0 : _tag - other._tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GetHashCode(
        global::System.Collections.IEqualityComparer comp)
    {
        // The hash is the tag itself (0, 1 or 2), which matches tag-based equality; the comparer
        // is ignored.
        return this == null ? 0 : _tag;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed override int GetHashCode()
    {
        return GetHashCode(
        global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AnomalyDetectionMethod obj, global::System.Collections.IEqualityComparer comp)
    {
        // A null argument gives false; otherwise only the tags are compared, the same test the
        // IEquatable overload uses.
        return this == null
            ? obj == null
            : !(obj == null) && (_tag == obj._tag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(object obj,
        global::System.Collections.IEqualityComparer comp)
    {
        // Any argument that is not an AnomalyDetectionMethod, including null, yields false before
        // the typed overload runs.
        return obj is AnomalyDetectionMethod objTyped
            && Equals(objTyped, comp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AnomalyDetectionMethod obj)
    {
        return this == null
            ? obj == null
            : !(obj == null) && (_tag == obj._tag);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed override bool Equals(object obj)
    {
        // The pattern match rejects null and other types, so only a non-null
        // AnomalyDetectionMethod reaches the tag comparison.
        return obj is AnomalyDetectionMethod objTyped
            && Equals(objTyped);
    }
}
