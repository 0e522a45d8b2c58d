/*
 * Models five execution steps, Identify, Exploit, Subordinate, Elevate and Repeat, as shared
 * singleton instances that differ only by an integer tag from 0 to 4. Code obtains a step through
 * the static properties. It inspects a step through the Is properties or by switching on Tag with
 * the Tags constants. Equality, hashing and ordering all read the tag and nothing else, so steps
 * sort in declaration order, from Identify at 0 to Repeat at 4.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// TOC execution step.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class TocStep : global::System.IEquatable<TocStep>, global::System.Collections.IStructuralEquatable, global::System.IComparable<TocStep>, global::System.IComparable, global::System.Collections.IStructuralComparable {
        /// <summary>
        /// Case number from 0 to 4; the single piece of state per instance, and the sole input to
        /// equality, hashing and ordering.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Tag values for use in switch statements; each constant must match the number its
        /// singleton field passes to the constructor, since a mismatch would send switches to the
        /// wrong step.
        /// </summary>
        public static class Tags
        {
            public const int Identify = 0;
            public const int Exploit = 1;
            public const int Subordinate = 2;
            public const int Elevate = 3;
            public const int Repeat = 4;
        }
        /// <summary>
        /// Each step exists as one shared instance built when the type initializes, so a static
        /// property such as Exploit always hands back the same object.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TocStep _unique_Identify = new TocStep(0);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TocStep _unique_Exploit = new TocStep(1);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TocStep _unique_Subordinate = new TocStep(2);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TocStep _unique_Elevate = new TocStep(3);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly TocStep _unique_Repeat = new TocStep(4);

        /// <summary>
        /// Assigns the tag with no range check. Because it is internal, other code in this assembly
        /// can create extra instances; those still equal the matching singleton, since equality
        /// compares tags rather than references.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TocStep))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TocStep(int _tag) => this._tag = _tag;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static TocStep Identify => _unique_Identify;

        /// <summary>
        /// True only for tag 0. The other Is properties apply the same test to tags 1 through 4, so
        /// exactly one of them is true for any instance built with a tag in that range.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsIdentify {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 0;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static TocStep Exploit => _unique_Exploit;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsExploit {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 1;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static TocStep Subordinate => _unique_Subordinate;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSubordinate {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 2;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static TocStep Elevate => _unique_Elevate;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsElevate {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 3;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static TocStep Repeat => _unique_Repeat;

        /// <summary>
        /// Repeat carries the highest tag, 4, so it sorts after every other step.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRepeat {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Raw case number, for switching against the Tags constants.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Supplies the text shown by the DebuggerDisplay attribute on the class, formatted with
        /// the F# structured pattern %+0.8A.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TocStep, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats with F# %+A, which prints the step's case name, such as Subordinate.
        /// </summary>
        public override string ToString() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TocStep, string>, global::Microsoft.FSharp.Core.Unit, string, string, TocStep>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument yields 1, placing null before any step. Between two steps the result is
        /// the tag difference, not a normalized -1, 0 or 1: Identify against Repeat gives 0 - 4 =
        /// -4, and Elevate against Exploit gives 3 - 1 = 2, so only the sign is meaningful.
        /// </summary>
        public int CompareTo(TocStep obj) {
            return this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : (this._tag == obj._tag ? 0 : this._tag - obj._tag));
        }

        /// <summary>
        /// Casting throws InvalidCastException for an object of another type; null passes the cast
        /// and produces 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((TocStep)obj);
        }

        /// <summary>
        /// The supplied comparer plays no part; the result matches the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            TocStep other = (TocStep)obj;
            return this == null ? (other == null ? 0 : -1) : (other == null ? 1 : (this._tag == other._tag ? 0 : this._tag - other._tag));
        }

        /// <summary>
        /// Returns the tag, 0 to 4, as the hash and ignores the comparer, which keeps hashing
        /// consistent with tag-based equality.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            return this == null ? 0 : this._tag;
        }

        /// <summary>
        /// Delegates to the comparer overload; because that overload ignores its comparer, the hash
        /// is simply the tag.
        /// </summary>
        public sealed override int GetHashCode() {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when both tags match; a null argument never equals an instance.
        /// </summary>
        public bool Equals(TocStep obj, global::System.Collections.IEqualityComparer comp) {
            return this == null ? obj == null : (obj == null ? false : this._tag == obj._tag);
        }

        /// <summary>
        /// A null or non-TocStep argument becomes null through the as cast and returns false rather
        /// than throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            TocStep obj2 = this;
            TocStep y = obj as TocStep;
            return y == null ? false : obj2.Equals(y, comp);
        }

        public bool Equals(TocStep obj) {
            return this == null ? obj == null : (obj == null ? false : this._tag == obj._tag);
        }

        /// <summary>
        /// Applies the same rule without a comparer: other types compare unequal and matching tags
        /// compare equal.
        /// </summary>
        public sealed override bool Equals(object obj) {
            TocStep obj2 = this;
            TocStep y = obj as TocStep;
            return y == null ? false : obj2.Equals(y);
        }
    }

}
