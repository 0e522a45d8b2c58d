/*
 * Defines two closed sets of cases, ConstraintType with four cases and BottleneckSeverity with
 * five, each as a sealed class that keeps one shared instance per case in a static field. A case
 * is identified only by its integer tag, so equality, hashing and ordering all compare tags and
 * never references. Ordering follows tag order: MinorBottleneck (1) against CriticalBottleneck (4)
 * gives 1 - 4 = -3. FSharp.Core's CompilationMapping attributes mark each class as a union and
 * each case property with its index. Text comes from FSharp.Core's "%+A" formatting.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Category of constraint types for organizing constraint definitions.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ConstraintType
        : IEquatable<ConstraintType>
        , System.Collections.IStructuralEquatable
        , IComparable<ConstraintType>
        , IComparable
        , System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number from 0 to 3, set once by the constructor; it is the only data a case holds,
        /// so every comparison and hash reads it alone.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Constants match the tags the shared instances are built with, so callers can switch on
        /// Tag; changing one without the matching constructor argument would make switches pick the
        /// wrong case.
        /// </summary>
        public static class Tags
        {
            public const int TimeConstraint = 0;
            public const int QuantityConstraint = 1;
            public const int QualityConstraint = 2;
            public const int CapabilityConstraint = 3;
        }

        /// <summary>
        /// Being internal, the constructor stops code outside the assembly from making cases. An
        /// extra instance built inside with an existing tag still equals that case's shared
        /// instance, because equality checks tags.
        /// </summary>
        internal ConstraintType(int _tag) { this._tag = _tag; }

        /// <summary>
        /// Backing field for TimeConstraint, so every read of that property returns this same
        /// object.
        /// </summary>
        internal static readonly ConstraintType _unique_TimeConstraint = new ConstraintType(0);

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ConstraintType TimeConstraint { get { return _unique_TimeConstraint; } }

        /// <summary>
        /// Each Is* property tests the tag rather than the reference, so it also holds for any
        /// other instance carrying the same tag.
        /// </summary>
        public bool IsTimeConstraint { get { return _tag == 0; } }

        internal static readonly ConstraintType _unique_QuantityConstraint = new ConstraintType(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ConstraintType QuantityConstraint { get { return _unique_QuantityConstraint; } }

        public bool IsQuantityConstraint { get { return _tag == 1; } }

        internal static readonly ConstraintType _unique_QualityConstraint = new ConstraintType(2);

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ConstraintType QualityConstraint { get { return _unique_QualityConstraint; } }

        public bool IsQualityConstraint { get { return _tag == 2; } }

        internal static readonly ConstraintType _unique_CapabilityConstraint = new ConstraintType(3);

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ConstraintType CapabilityConstraint { get { return _unique_CapabilityConstraint; } }

        public bool IsCapabilityConstraint { get { return _tag == 3; } }

        public int Tag { get { return _tag; } }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConstraintType,string>,Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this); }

        /// <summary>
        /// The "%+A" structured format prints the case as its name, so the text follows the case
        /// property names.
        /// </summary>
        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConstraintType,string>,Microsoft.FSharp.Core.Unit,string,string,ConstraintType>("%+A")).Invoke(this); }

        /// <summary>
        /// Returns the difference of the tags, so the sign gives the order and the size is the gap.
        /// For example, QualityConstraint (2) against TimeConstraint (0) gives 2. Any case against
        /// null gives 1, and with tags between 0 and 4 the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(ConstraintType obj) { if (this == null) { return obj == null ? 0 : -1; } { if (obj == null) { return 1; } else { int tag1 =  this._tag; int tag2 = obj._tag; if (tag1 == tag2) { return 0; } else { return tag1 - tag2; } }; } }

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type. A null argument passes
        /// the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((ConstraintType)obj); }

        public int CompareTo(object obj, System.Collections.IComparer comp) { if (this == null) { return (((ConstraintType)obj) == null) ? 0 : -1; } { if (((ConstraintType)obj) == null) { return 1; } else { int tag1 =  this._tag; int tag2 = ((ConstraintType)obj)._tag; if (tag1 == tag2) { return 0; } else { return tag1 - tag2; } }; } }

        /// <summary>
        /// The hash is the tag itself, 0 to 3 here, so equal cases always share a hash.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { return this == null ? 0 : this._tag; }

        /// <summary>
        /// Passes FSharp.Core's generic equality comparer into the overload above, so this result
        /// is also the tag.
        /// </summary>
        public sealed override int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

        public bool Equals(ConstraintType obj) { if (this == null) { return obj == null; } else if (obj == null) { return false; } else { int tag1 =  this._tag; int tag2 = obj._tag; return tag1 == tag2; } }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { ConstraintType other = obj as ConstraintType; return other != null && this.Equals(other, comp); }

        public bool Equals(ConstraintType obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else if (obj == null) { return false; } else { int tag1 =  this._tag; int tag2 = obj._tag; return tag1 == tag2; } }

        /// <summary>
        /// Because "as" is used, null or any other type gives false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj) { ConstraintType other = obj as ConstraintType; return other != null && this.Equals(other); }
    }

    /// <summary>
    /// Severity classification for bottleneck analysis.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class BottleneckSeverity
        : IEquatable<BottleneckSeverity>
        , System.Collections.IStructuralEquatable
        , IComparable<BottleneckSeverity>
        , IComparable
        , System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Severity rank from 0 (NoBottleneck) to 4 (CriticalBottleneck). Ordering uses this
        /// number, so a higher tag always sorts as more severe.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Values line up with the constructor arguments of the shared instances below and give the
        /// severity rank used by CompareTo.
        /// </summary>
        public static class Tags
        {
            public const int NoBottleneck = 0;
            public const int MinorBottleneck = 1;
            public const int ModerateBottleneck = 2;
            public const int MajorBottleneck = 3;
            public const int CriticalBottleneck = 4;
        }

        /// <summary>
        /// Internal like ConstraintType's constructor; equality stays by tag, so duplicate
        /// instances with the same tag still match the shared case.
        /// </summary>
        internal BottleneckSeverity(int _tag) { this._tag = _tag; }

        internal static readonly BottleneckSeverity _unique_NoBottleneck = new BottleneckSeverity(0);

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static BottleneckSeverity NoBottleneck { get { return _unique_NoBottleneck; } }

        public bool IsNoBottleneck { get { return _tag == 0; } }

        internal static readonly BottleneckSeverity _unique_MinorBottleneck = new BottleneckSeverity(1);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static BottleneckSeverity MinorBottleneck { get { return _unique_MinorBottleneck; } }

        public bool IsMinorBottleneck { get { return _tag == 1; } }

        internal static readonly BottleneckSeverity _unique_ModerateBottleneck = new BottleneckSeverity(2);

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static BottleneckSeverity ModerateBottleneck { get { return _unique_ModerateBottleneck; } }

        public bool IsModerateBottleneck { get { return _tag == 2; } }

        internal static readonly BottleneckSeverity _unique_MajorBottleneck = new BottleneckSeverity(3);

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static BottleneckSeverity MajorBottleneck { get { return _unique_MajorBottleneck; } }

        public bool IsMajorBottleneck { get { return _tag == 3; } }

        internal static readonly BottleneckSeverity _unique_CriticalBottleneck = new BottleneckSeverity(4);

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static BottleneckSeverity CriticalBottleneck { get { return _unique_CriticalBottleneck; } }

        public bool IsCriticalBottleneck { get { return _tag == 4; } }

        public int Tag { get { return _tag; } }

        /// <summary>
        /// Backs the DebuggerDisplay attribute on this class, formatting with "%+0.8A".
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<BottleneckSeverity,string>,Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this); }

        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<BottleneckSeverity,string>,Microsoft.FSharp.Core.Unit,string,string,BottleneckSeverity>("%+A")).Invoke(this); }

        /// <summary>
        /// Tag subtraction gives the severity order. MajorBottleneck (3) against MinorBottleneck
        /// (1) gives 2, so an ascending sort lists NoBottleneck first and CriticalBottleneck last.
        /// Any case against null gives 1.
        /// </summary>
        public int CompareTo(BottleneckSeverity obj) { if (this == null) { return obj == null ? 0 : -1; } { if (obj == null) { return 1; } else { int tag1 =  this._tag; int tag2 = obj._tag; if (tag1 == tag2) { return 0; } else { return tag1 - tag2; } }; } }

        /// <summary>
        /// The cast throws InvalidCastException for a value of another type, while null reaches the
        /// typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((BottleneckSeverity)obj); }

        public int CompareTo(object obj, System.Collections.IComparer comp) { if (this == null) { return (((BottleneckSeverity)obj) == null) ? 0 : -1; } { if (((BottleneckSeverity)obj) == null) { return 1; } else { int tag1 =  this._tag; int tag2 = ((BottleneckSeverity)obj)._tag; if (tag1 == tag2) { return 0; } else { return tag1 - tag2; } }; } }

        /// <summary>
        /// The hash equals the tag, 0 to 4, which fits the tag-only equality.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) { return this == null ? 0 : this._tag; }

        public sealed override int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

        public bool Equals(BottleneckSeverity obj) { if (this == null) { return obj == null; } else if (obj == null) { return false; } else { int tag1 =  this._tag; int tag2 = obj._tag; return tag1 == tag2; } }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp) { BottleneckSeverity other = obj as BottleneckSeverity; return other != null && this.Equals(other, comp); }

        public bool Equals(BottleneckSeverity obj, System.Collections.IEqualityComparer comp) { if (this == null) { return obj == null; } else if (obj == null) { return false; } else { int tag1 =  this._tag; int tag2 = obj._tag; return tag1 == tag2; } }

        /// <summary>
        /// Because "as" is used, null or a non-BottleneckSeverity argument returns false instead of
        /// throwing.
        /// </summary>
        public sealed override bool Equals(object obj) { BottleneckSeverity other = obj as BottleneckSeverity; return other != null && this.Equals(other); }
    }
}
