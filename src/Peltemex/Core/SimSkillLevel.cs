/*
 * Represents a closed set of four skill levels as shared singleton instances that differ only by
 * an integer tag from 0 to 3. Callers pick a level through the static properties. They test it
 * with the Is properties or switch on Tag against the Tags constants. Every comparison, equality
 * check and hash reads that tag alone, so levels sort Novice, Intermediate, Advanced, Expert.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Skill level used by the simulator.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class SimSkillLevel : global::System.IEquatable<SimSkillLevel>, global::System.Collections.IStructuralEquatable, global::System.IComparable<SimSkillLevel>, global::System.IComparable, global::System.Collections.IStructuralComparable {
        /// <summary>
        /// The case number, 0 through 3; it is the only state an instance carries and decides
        /// equality, hashing and ordering.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Integer values of Tag for each case, meant for switch statements; they must stay equal
        /// to the numbers passed to the constructor in the singleton fields below, or switches will
        /// pick the wrong case.
        /// </summary>
        public static class Tags
        {
            public const int Novice = 0;
            public const int Intermediate = 1;
            public const int Advanced = 2;
            public const int Expert = 3;
        }
        /// <summary>
        /// One shared instance per case, created once when the type initializes, so each static
        /// property returns the same object on every call.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SimSkillLevel _unique_Novice = new SimSkillLevel(0);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SimSkillLevel _unique_Intermediate = new SimSkillLevel(1);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SimSkillLevel _unique_Advanced = new SimSkillLevel(2);
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly SimSkillLevel _unique_Expert = new SimSkillLevel(3);

        /// <summary>
        /// Stores the tag without checking its range. Being internal, it lets code in this assembly
        /// build further instances, which still equal the singleton with the same tag because
        /// equality compares tags, not references.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SimSkillLevel))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SimSkillLevel(int _tag) => this._tag = _tag;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static SimSkillLevel Novice => _unique_Novice;

        /// <summary>
        /// True only when the tag is 0; each of the other Is properties tests its own tag in the
        /// same way.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNovice {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 0;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static SimSkillLevel Intermediate => _unique_Intermediate;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsIntermediate {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 1;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static SimSkillLevel Advanced => _unique_Advanced;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAdvanced {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 2;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        public static SimSkillLevel Expert => _unique_Expert;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsExpert {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Exposes the raw case number so callers can switch on it with the Tags constants.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        /// <summary>
        /// Backs the DebuggerDisplay attribute on the class, rendering the value with the F#
        /// structured format %+0.8A for the debugger's value column.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SimSkillLevel, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses F# structured formatting with %+A, which prints the case name, for example Expert.
        /// </summary>
        public override string ToString() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SimSkillLevel, string>, global::Microsoft.FSharp.Core.Unit, string, string, SimSkillLevel>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument makes the result 1, so null sorts first. Otherwise the result is the raw
        /// tag difference, not clamped to -1 or 1: Novice compared with Expert gives 0 - 3 = -3, so
        /// callers must test only the sign.
        /// </summary>
        public int CompareTo(SimSkillLevel obj) {
            return this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : (this._tag == obj._tag ? 0 : this._tag - obj._tag));
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type; a null obj casts to null
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((SimSkillLevel)obj);
        }

        /// <summary>
        /// The comparer argument is ignored; the ordering is the same tag difference as the typed
        /// CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            SimSkillLevel other = (SimSkillLevel)obj;
            return this == null ? (other == null ? 0 : -1) : (other == null ? 1 : (this._tag == other._tag ? 0 : this._tag - other._tag));
        }

        /// <summary>
        /// The hash is the tag itself, 0 to 3, and the comparer is ignored, so equal values, which
        /// share a tag, always hash alike.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            return this == null ? 0 : this._tag;
        }

        /// <summary>
        /// Routes through the comparer overload, which ignores the comparer, so the result is again
        /// just the tag.
        /// </summary>
        public sealed override int GetHashCode() {
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two values are equal when their tags match; a null argument is never equal to an
        /// instance.
        /// </summary>
        public bool Equals(SimSkillLevel obj, global::System.Collections.IEqualityComparer comp) {
            return this == null ? obj == null : (obj == null ? false : this._tag == obj._tag);
        }

        /// <summary>
        /// The as cast turns a null or a value of another type into null, which makes the result
        /// false instead of throwing.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            SimSkillLevel obj2 = this;
            SimSkillLevel y = obj as SimSkillLevel;
            return y == null ? false : obj2.Equals(y, comp);
        }

        public bool Equals(SimSkillLevel obj) {
            return this == null ? obj == null : (obj == null ? false : this._tag == obj._tag);
        }

        /// <summary>
        /// Anything that is not a SimSkillLevel compares unequal, and matching tags compare equal,
        /// as in the comparer overload.
        /// </summary>
        public sealed override bool Equals(object obj) {
            SimSkillLevel obj2 = this;
            SimSkillLevel y = obj as SimSkillLevel;
            return y == null ? false : obj2.Equals(y);
        }
    }

}
