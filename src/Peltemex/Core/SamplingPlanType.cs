/*
 * Defines two closed sets of values: one names four sampling plans and the other names six chart
 * kinds. Each set is a sealed class with a fixed group of shared instances. Every instance holds
 * only an integer tag, and all equality, hashing and ordering go through that tag. Two instances
 * with the same tag therefore act as the same value, even if they were constructed separately.
 * Text for ToString and the debugger view comes from F# printf formatting, which reads the type
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
  /// <summary>
  /// A value is one of four static instances, tagged 0 to 3. The tag sets the sort order, so
  /// FixedInterval comes first and Continuous comes last.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class SamplingPlanType : IEquatable<SamplingPlanType>, System.Collections.IStructuralEquatable, IComparable<SamplingPlanType>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Each case getter returns the same shared instance on every call. The matching Is property
    /// tests the tag rather than the reference, so it also holds for an equal instance built
    /// separately.
    /// </summary>
    public static SamplingPlanType FixedInterval { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_FixedInterval; } }
    public System.Boolean IsFixedInterval { get { return Tag == 0; } }
    public static SamplingPlanType FixedCount { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_FixedCount; } }
    public System.Boolean IsFixedCount { get { return Tag == 1; } }
    public static SamplingPlanType Random { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Random; } }
    public System.Boolean IsRandom { get { return Tag == 2; } }
    public static SamplingPlanType Continuous { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_Continuous; } }
    public System.Boolean IsContinuous { get { return Tag == 3; } }
    /// <summary>
    /// Tag is the only state. Callers can switch on it, with 0 to 3 matching the cases in
    /// declaration order.
    /// </summary>
    public int Tag { get { return _tag; } }
    internal readonly System.Int32 _tag;
    /// <summary>
    /// The four shared instances are created once, when the type initializes. Because the
    /// constructor is internal, code outside the assembly cannot make other tags.
    /// </summary>
    internal static readonly SamplingPlanType _unique_FixedInterval = new SamplingPlanType(0);
    internal static readonly SamplingPlanType _unique_FixedCount = new SamplingPlanType(1);
    internal static readonly SamplingPlanType _unique_Random = new SamplingPlanType(2);
    internal static readonly SamplingPlanType _unique_Continuous = new SamplingPlanType(3);
    #pragma warning disable IL2026
    /// <summary>
    /// Keeps this type's fields, properties and nested types when the assembly is trimmed. The
    /// reflection-based %A formatting used by ToString and __DebugDisplay reads those members.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SamplingPlanType))]
    #pragma warning restore IL2026
    internal SamplingPlanType(System.Int32 _tag) { this._tag = _tag; }
    /// <summary>
    /// Backs the DebuggerDisplay attribute, whose nq specifier shows the returned string without
    /// quotes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SamplingPlanType, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
    /// <summary>
    /// Formats through F# printf with %+A, so the result shows the case name rather than the tag
    /// number.
    /// </summary>
    public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SamplingPlanType, string>, Microsoft.FSharp.Core.Unit, string, string, SamplingPlanType>("%+A")).Invoke(this); }
    /// <summary>
    /// Compares tags, so FixedCount (1) against Random (2) gives a negative result. A null argument
    /// sorts before any instance, which makes this method return 1.
    /// </summary>
    public int CompareTo(SamplingPlanType obj) { return this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : System.Collections.Generic.Comparer<System.Int32>.Default.Compare(this._tag, obj._tag); }
    /// <summary>
    /// The argument must be null or a SamplingPlanType. An object of any other type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((SamplingPlanType)obj); }
    /// <summary>
    /// Passes the two tags to the supplied comparer, so the caller's comparer decides their order.
    /// The same cast rule as the non-generic CompareTo applies.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) { var tupledArg = (SamplingPlanType)obj; return this == null ? (tupledArg == null ? 0 : -1) : tupledArg == null ? 1 : comp.Compare(this._tag, ((SamplingPlanType)obj)._tag); }
    /// <summary>
    /// The hash depends only on the tag, matching Equals, so equal values land in the same
    /// dictionary bucket.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return this == null ? 0 : comp.GetHashCode(this._tag); }
    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    /// <summary>
    /// Lets the supplied comparer decide whether the two tags match. A null argument is never
    /// equal.
    /// </summary>
    public bool Equals(SamplingPlanType obj, System.Collections.IEqualityComparer comp) { return this == null ? (obj == null ? true : false) : (obj == null ? false : comp.Equals(_tag, obj._tag)); }
    /// <summary>
    /// An object that is not a SamplingPlanType, including null, gives false before the comparer is
    /// consulted.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { var tupledArg = this; var tupledArg_1 = obj as SamplingPlanType; return tupledArg_1 == null ? false : tupledArg.Equals(tupledArg_1, comp); }
    /// <summary>
    /// Equal exactly when the tags match. For example, Random equals any instance built with tag 2.
    /// </summary>
    public bool Equals(SamplingPlanType obj) { return this == null ? (obj == null ? true : false) : (obj == null ? false : System.Collections.Generic.EqualityComparer<System.Int32>.Default.Equals(_tag, obj._tag)); }
    /// <summary>
    /// Falls back to the typed Equals, so every equality entry point agrees with GetHashCode.
    /// </summary>
    public sealed override bool Equals(object obj) { return obj is SamplingPlanType ? Equals((SamplingPlanType)obj) : false; }
  }

  /// <summary>
  /// A value is one of six static instances, tagged 0 to 5. XbarR sorts first and U sorts last.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class ControlChartType : IEquatable<ControlChartType>, System.Collections.IStructuralEquatable, IComparable<ControlChartType>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Case getters return shared instances, and each Is property checks its own tag.
    /// </summary>
    public static ControlChartType XbarR { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_XbarR; } }
    public System.Boolean IsXbarR { get { return Tag == 0; } }
    public static ControlChartType XbarS { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_XbarS; } }
    public System.Boolean IsXbarS { get { return Tag == 1; } }
    public static ControlChartType P { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_P; } }
    public System.Boolean IsP { get { return Tag == 2; } }
    public static ControlChartType NP { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_NP; } }
    public System.Boolean IsNP { get { return Tag == 3; } }
    public static ControlChartType C { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_C; } }
    public System.Boolean IsC { get { return Tag == 4; } }
    public static ControlChartType U { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_U; } }
    public System.Boolean IsU { get { return Tag == 5; } }
    /// <summary>
    /// Tag runs from 0 to 5, following declaration order.
    /// </summary>
    public int Tag { get { return _tag; } }
    internal readonly System.Int32 _tag;
    /// <summary>
    /// Created once when the type initializes. Only code inside the assembly can construct further
    /// instances.
    /// </summary>
    internal static readonly ControlChartType _unique_XbarR = new ControlChartType(0);
    internal static readonly ControlChartType _unique_XbarS = new ControlChartType(1);
    internal static readonly ControlChartType _unique_P = new ControlChartType(2);
    internal static readonly ControlChartType _unique_NP = new ControlChartType(3);
    internal static readonly ControlChartType _unique_C = new ControlChartType(4);
    internal static readonly ControlChartType _unique_U = new ControlChartType(5);
    #pragma warning disable IL2026
    /// <summary>
    /// Preserves this type's members for the reflection-based formatting when the assembly is
    /// trimmed.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ControlChartType))]
    #pragma warning restore IL2026
    internal ControlChartType(System.Int32 _tag) { this._tag = _tag; }
    [System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ControlChartType, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
    /// <summary>
    /// Shows the case name through F# %+A formatting.
    /// </summary>
    public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ControlChartType, string>, Microsoft.FSharp.Core.Unit, string, string, ControlChartType>("%+A")).Invoke(this); }
    /// <summary>
    /// Orders by tag, so P (2) against C (4) gives a negative result. A null argument gives 1.
    /// </summary>
    public int CompareTo(ControlChartType obj) { return this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : System.Collections.Generic.Comparer<System.Int32>.Default.Compare(this._tag, obj._tag); }
    /// <summary>
    /// Throws InvalidCastException for a non-null argument of another type.
    /// </summary>
    public int CompareTo(object obj) { return CompareTo((ControlChartType)obj); }
    public int CompareTo(object obj, System.Collections.IComparer comp) { var tupledArg = (ControlChartType)obj; return this == null ? (tupledArg == null ? 0 : -1) : tupledArg == null ? 1 : comp.Compare(this._tag, ((ControlChartType)obj)._tag); }
    /// <summary>
    /// The hash uses only the tag, which keeps it consistent with the Equals overloads.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) { return this == null ? 0 : comp.GetHashCode(this._tag); }
    public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
    public bool Equals(ControlChartType obj, System.Collections.IEqualityComparer comp) { return this == null ? (obj == null ? true : false) : (obj == null ? false : comp.Equals(_tag, obj._tag)); }
    /// <summary>
    /// An argument that is not a ControlChartType gives false without calling the comparer.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) { var tupledArg = this; var tupledArg_1 = obj as ControlChartType; return tupledArg_1 == null ? false : tupledArg.Equals(tupledArg_1, comp); }
    /// <summary>
    /// Equal exactly when the tags match.
    /// </summary>
    public bool Equals(ControlChartType obj) { return this == null ? (obj == null ? true : false) : (obj == null ? false : System.Collections.Generic.EqualityComparer<System.Int32>.Default.Equals(_tag, obj._tag)); }
    public sealed override bool Equals(object obj) { return obj is ControlChartType ? Equals((ControlChartType)obj) : false; }
  }
}
