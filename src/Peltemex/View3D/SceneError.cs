/*
 * Describes five ways building a 3D scene can fail: an unknown project, system or ApiDef id, a
 * system type that is not accepted, or an exception from the layout store. SceneError is the
 * abstract base, and each failure is a nested subclass whose constructor passes a fixed tag from 0
 * to 4. Callers create values through the NewX factories and tell them apart with Tag or the IsX
 * properties. Equality and hashing switch on that tag, then compare or mix the fields of that one
 * case. The nested proxy classes only shape how each case looks in the debugger.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.View3D
{
    /// <summary>
    /// The SumType mapping, together with the UnionCase and Field mappings below, lets F# code and
    /// FSharpPrintf's %A formatting treat the nested subclasses as the cases of one union.
    /// Serializable lets the error be serialized, and LayoutKind.Auto leaves field layout to the
    /// runtime.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SceneError : global::System.IEquatable<SceneError>,
        global::System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// DynamicDependency keeps SceneError's fields, properties and nested case types when the
        /// app is trimmed, since the %A formatting in ToString and the debugger display inspects
        /// them by reflection.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(global::Peltemex.View3D.SceneError))]
        [DebuggerNonUserCode]
        internal SceneError(int _tag)
        {
            // The tag is set once here and never changes. Tag, every IsX property, both Equals
            // overloads and GetHashCode read it, so a subclass passing the wrong number would be
            // compared and hashed as a different case.
            this._tag = _tag;
        }

        /// <summary>
        /// Factory for tag 0. The case constructors are internal, so code outside the assembly can
        /// build errors only through these NewX methods.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static SceneError NewProjectNotFound(global::System.Guid item)
        {
            return new global::Peltemex.View3D.SceneError.ProjectNotFound(item);
        }

        /// <summary>
        /// A tag test that is hidden from the debugger's member list. For values made by the
        /// factories it agrees with a type test against ProjectNotFound.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProjectNotFound => this.Tag == 0;
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static SceneError NewSystemNotFound(global::System.Guid item)
        {
            return new global::Peltemex.View3D.SceneError.SystemNotFound(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSystemNotFound => this.Tag == 1;
        /// <summary>
        /// The only case with two fields: the system id and the type text that was rejected. Both
        /// take part in equality and hashing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static SceneError NewInvalidSystemType(global::System.Guid _systemId, string _systemType)
        {
            return new global::Peltemex.View3D.SceneError.InvalidSystemType(_systemId, _systemType);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInvalidSystemType => this.Tag == 2;
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        public static SceneError NewApiDefNotFound(global::System.Guid item)
        {
            return new global::Peltemex.View3D.SceneError.ApiDefNotFound(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsApiDefNotFound => this.Tag == 3;
        /// <summary>
        /// Wraps the exception the layout store raised, keeping the exception object itself and not
        /// just its message.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [DebuggerNonUserCode]
        public static SceneError NewLayoutStoreError(global::System.Exception item)
        {
            return new global::Peltemex.View3D.SceneError.LayoutStoreError(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLayoutStoreError => this.Tag == 4;
        /// <summary>
        /// The Equals overloads read this field directly on both values and compare the two tags
        /// before casting either value to a case type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The debugger shows this text instead of the raw fields. It uses the same
            // FSharpPrintf structured formatting as ToString, with a different format string.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
                new Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SceneError, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Prints the case name with its fields through %A structured formatting, so the output
        /// names the union case and its values rather than only the .NET type name.
        /// </summary>
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
                new Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SceneError, string>,
                    global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.View3D.SceneError>("%+A")).Invoke(
                this);
        }

        /// <summary>
        /// Hashes with the comparer it is given, so structural collections can apply their own
        /// rules. It starts from the tag, so cases that hold the same Guid still hash apart.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
                return 0;

            // Folds one field hash into the running seed. Overflow wraps silently because C#
            // arithmetic is unchecked by default. Example: for ProjectNotFound the seed is tag 0,
            // so (0 << 6) + (0 >> 2) is 0 and the result is -1640531527 plus the Guid's hash. For
            // SystemNotFound the seed is 1, which adds 64 + 0, so the same Guid gives a value 64
            // higher.
            static int Mix(int seed, int value) => -1640531527 + (value + ((seed << 6) + (seed >> 2)));

            // The seed is the case tag, 0 to 4, before any field is mixed in.
            var hash = this.Tag;
            switch (this.Tag)
            {
                case 0:
                    return Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.ProjectNotFound)this).item));
                case 1:
                    return Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.SystemNotFound)this).item));
                // InvalidSystemType mixes twice: systemType goes into the tag seed first, then
                // systemId goes into that result. Swapping the two steps would change every hash
                // of this case.
                case 2:
                {
                    var invalid = (global::Peltemex.View3D.SceneError.InvalidSystemType)this;
                    hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        invalid._systemType));
                    return Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        invalid._systemId));
                }
                case 3:
                    return Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.ApiDefNotFound)this).item));
                // Tag 4, the LayoutStoreError case, lands here. The exception's own hash feeds the
                // mix, and the base Exception class keeps the object-identity hash.
                default:
                    return Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.LayoutStoreError)this).item));
            }
        }

        /// <summary>
        /// Sealed, so no case can override it. It hashes with the F# generic equality comparer and
        /// is what Dictionary and HashSet call when a SceneError is a key.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality reached through IStructuralEquatable. It rejects differing tags
        /// before any cast, so the casts below always see two values of the same case.
        /// </summary>
        public bool Equals(global::Peltemex.View3D.SceneError obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            // Example: ProjectNotFound(g) compared with SystemNotFound(g) stops here as unequal,
            // because tags 0 and 1 differ even though both hold g.
            if (obj == null || this._tag != obj._tag)
                return false;

            switch (this.Tag)
            {
                case 0:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.ProjectNotFound)this).item,
                        ((global::Peltemex.View3D.SceneError.ProjectNotFound)obj).item);
                case 1:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.SystemNotFound)this).item,
                        ((global::Peltemex.View3D.SceneError.SystemNotFound)obj).item);
                case 2:
                {
                    var left = (global::Peltemex.View3D.SceneError.InvalidSystemType)this;
                    var right = (global::Peltemex.View3D.SceneError.InvalidSystemType)obj;
                    // The id is compared through the comparer, but the type text through
                    // string.Equals. That is an ordinal, case-sensitive test in which two nulls
                    // count as equal.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
                               comp, left._systemId, right._systemId)
                           && string.Equals(left._systemType, right._systemType);
                }
                case 3:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.ApiDefNotFound)this).item,
                        ((global::Peltemex.View3D.SceneError.ApiDefNotFound)obj).item);
                default:
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp,
                        ((global::Peltemex.View3D.SceneError.LayoutStoreError)this).item,
                        ((global::Peltemex.View3D.SceneError.LayoutStoreError)obj).item);
            }
        }

        /// <summary>
        /// Any argument that is not a SceneError, null included, is unequal without calling the
        /// typed overload.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            return obj is SceneError other && this.Equals(other, comp);
        }

        /// <summary>
        /// Plain equality behind IEquatable and Equals(object). It requires the same tag, then
        /// compares field by field with F# equality for the Guids and the exception.
        /// </summary>
        public bool Equals(global::Peltemex.View3D.SceneError obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    var objTag = obj._tag;
                    var thisTag = this._tag;
                    // When the tags differ, control takes the else branch and the result is false.
                    if (thisTag == objTag)
                        switch (this.Tag)
                        {
                            case 0:
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(
                                    ((global::Peltemex.View3D.SceneError.ProjectNotFound)this).item,
                                    ((global::Peltemex.View3D.SceneError.ProjectNotFound)obj).item);
                            }
                            case 1:
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(
                                    ((global::Peltemex.View3D.SceneError.SystemNotFound)this).item,
                                    ((global::Peltemex.View3D.SceneError.SystemNotFound)obj).item);
                            }
                            case 2:
                            {
                                // Pairs both values so the two InvalidSystemType casts read from
                                // one place. The ids are compared first, and the strings only when
                                // the ids match.
                                var tupled = new Tuple<object, object>(this, obj);
                                var y = ((global::Peltemex.View3D.SceneError.InvalidSystemType)tupled.Item1)._systemId;
                                var x = ((global::Peltemex.View3D.SceneError.InvalidSystemType)tupled.Item2)._systemId;
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(y, x))
                                {
                                    var y_1 = ((global::Peltemex.View3D.SceneError.InvalidSystemType)tupled.Item1)
                                        ._systemType;
                                    var x_1 = ((global::Peltemex.View3D.SceneError.InvalidSystemType)tupled.Item2)
                                        ._systemType;
                                    // An ordinal comparison: "robot" and "ROBOT" count as
                                    // different system types, so those two errors are unequal.
                                    return string.Equals(y_1, x_1);
                                }

                                return false;
                            }
                            case 3:
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(
                                    ((global::Peltemex.View3D.SceneError.ApiDefNotFound)this).item,
                                    ((global::Peltemex.View3D.SceneError.ApiDefNotFound)obj).item);
                            }

                            default:
                            {
                                // Two LayoutStoreError values are equal when their exceptions are
                                // equal by the exception's own Equals. The base Exception class
                                // keeps reference equality, so two separate exceptions with the
                                // same message stay unequal.
                                return LanguagePrimitives.HashCompare
                                    .GenericEqualityERIntrinsic<global::System.Exception>(
                                        ((global::Peltemex.View3D.SceneError.LayoutStoreError)this).item,
                                        ((global::Peltemex.View3D.SceneError.LayoutStoreError)obj).item);
                            }
                        }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return obj == null;
        }

        /// <summary>
        /// Sealed like GetHashCode, so every case uses the same pair. A null or non-SceneError
        /// argument gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return obj is SceneError other && this.Equals(other);
        }

        /// <summary>
        /// Tag 0 case: a project id that was looked up and not found.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ProjectNotFoundDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ProjectNotFound : SceneError
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            [DebuggerNonUserCode]
            internal ProjectNotFound(global::System.Guid item) : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// The Field mapping (case 0, position 0) marks Item as this case's first field for F#
            /// reflection and printing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public global::System.Guid Item => item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid item;
        }

        /// <summary>
        /// Tag 1 case: a system id that was looked up and not found.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SystemNotFoundDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SystemNotFound : SceneError
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            [DebuggerNonUserCode]
            internal SystemNotFound(global::System.Guid item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public global::System.Guid Item => item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid item;
        }

        /// <summary>
        /// Tag 2 case. Its fields are exposed in lowercase as systemId and systemType, the names
        /// that F# code and %A printing use.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(InvalidSystemTypeDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class InvalidSystemType : SceneError
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            [DebuggerNonUserCode]
            internal InvalidSystemType(global::System.Guid _systemId, string _systemType) : base(2)
            {
                this._systemId = _systemId;
                this._systemType = _systemType;
            }

            /// <summary>
            /// The positions 0 and 1 in these mappings set the field order, so systemId is printed
            /// and matched before systemType.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public global::System.Guid systemId => _systemId;
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public string systemType => _systemType;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid _systemId;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _systemType;
        }

        /// <summary>
        /// Tag 3 case: an ApiDef id that was looked up and not found.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ApiDefNotFoundDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ApiDefNotFound : SceneError
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            [DebuggerNonUserCode]
            internal ApiDefNotFound(global::System.Guid item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public global::System.Guid Item => item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Guid item;
        }

        /// <summary>
        /// Tag 4 case: holds the exception the layout store threw.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(LayoutStoreErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LayoutStoreError : SceneError
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            [DebuggerNonUserCode]
            internal LayoutStoreError(global::System.Exception item) : base(4)
            {
                this.item = item;
            }

            /// <summary>
            /// Gives callers the original exception, including its type and stack trace, for
            /// logging or rethrowing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public global::System.Exception Item => item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::System.Exception item;
        }

        /// <summary>
        /// The debugger shows an instance of this proxy in place of a ProjectNotFound. It exposes
        /// only Item and hides the internal field and the tag.
        /// </summary>
        [SpecialName]
        internal class ProjectNotFoundDebugTypeProxy
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            public ProjectNotFoundDebugTypeProxy(global::Peltemex.View3D.SceneError.ProjectNotFound obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public global::System.Guid Item => this._obj.item;
            /// <summary>
            /// Hidden so the debugger shows only the unwrapped field and not the wrapped case
            /// object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Peltemex.View3D.SceneError.ProjectNotFound _obj;
        }

        [SpecialName]
        internal class SystemNotFoundDebugTypeProxy
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            public SystemNotFoundDebugTypeProxy(global::Peltemex.View3D.SceneError.SystemNotFound obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public global::System.Guid Item => this._obj.item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Peltemex.View3D.SceneError.SystemNotFound _obj;
        }

        /// <summary>
        /// Plays the same role for InvalidSystemType and shows both systemId and systemType.
        /// </summary>
        [SpecialName]
        internal class InvalidSystemTypeDebugTypeProxy
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            public InvalidSystemTypeDebugTypeProxy(global::Peltemex.View3D.SceneError.InvalidSystemType obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public global::System.Guid systemId => this._obj._systemId;
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public string systemType => this._obj._systemType;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Peltemex.View3D.SceneError.InvalidSystemType _obj;
        }

        [SpecialName]
        internal class ApiDefNotFoundDebugTypeProxy
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            public ApiDefNotFoundDebugTypeProxy(global::Peltemex.View3D.SceneError.ApiDefNotFound obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public global::System.Guid Item => this._obj.item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Peltemex.View3D.SceneError.ApiDefNotFound _obj;
        }

        /// <summary>
        /// Plays the same role for LayoutStoreError. Expanding Item in the debugger reaches the
        /// wrapped exception.
        /// </summary>
        [SpecialName]
        internal class LayoutStoreErrorDebugTypeProxy
        {
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(global::Peltemex.View3D.SceneError))]
            public LayoutStoreErrorDebugTypeProxy(global::Peltemex.View3D.SceneError.LayoutStoreError obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public global::System.Exception Item => this._obj.item;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal global::Peltemex.View3D.SceneError.LayoutStoreError _obj;
        }
    }
}
