/*
 * Represents the outcome of allocating a namespace as one of three cases, Added, Existed or
 * Deprecated, and each case carries one integer index. Instances come only from NewAdded,
 * NewExisted and NewDeprecated, because every constructor is internal. Callers tell the cases
 * apart through IsAdded, IsExisted, IsDeprecated, Tag or a type test, and read the index property
 * on the case class. Equality, hashing and ordering all work from the same pair: the case tag
 * (Added 0, Existed 1, Deprecated 2) first, then the index. ToString and the debugger display
 * format the value through FSharp.Core's printf-style formatting, and nested debug view classes
 * show the hidden index field in the debugger.
 */
using System;
using System.Collections.Generic;

namespace Peltemex.OpcUa.Server.NodeIds
{
    /// <summary>
    /// The CompilationMapping attributes mark the class as a sum type and number each nested case
    /// and factory from 0 to 2. These numbers match Tag and the tag values used in CompareTo,
    /// Equals and GetHashCode.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract class NamespaceAllocationResult : IEquatable<NamespaceAllocationResult>, System.Collections.IStructuralEquatable, IComparable<NamespaceAllocationResult>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Because this constructor is internal, code outside this assembly cannot add further
        /// cases. Tag, CompareTo, Equals and GetHashCode treat any instance that is neither Existed
        /// nor Deprecated as Added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal NamespaceAllocationResult() { }

        /// <summary>
        /// Case 0. The index sits in a readonly field and is exposed only through a getter, so an
        /// instance never changes after construction. GetHashCode depends on this, because it
        /// hashes that field.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(NamespaceAllocationResult.AddedDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Added : NamespaceAllocationResult
        {
            /// <summary>
            /// Hidden from the debugger. AddedDebugView shows the same value under the name index.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _index;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Added(int _index)
            {
                this._index = _index;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._index;
                }
            }
        }
        /// <summary>
        /// Returns the base type, so callers hold a NamespaceAllocationResult and must test the
        /// case before reading index. No range check is made, so negative or any other int values
        /// are stored as given.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static NamespaceAllocationResult NewAdded(int _index) => new NamespaceAllocationResult.Added(_index);

        /// <summary>
        /// True only when the runtime type is Added or derives from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAdded => this is NamespaceAllocationResult.Added;

        /// <summary>
        /// Case 1, with the same shape as Added. An Existed and an Added with the same index are
        /// still unequal and ordered apart, because the tag is compared before the index.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(NamespaceAllocationResult.ExistedDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Existed : NamespaceAllocationResult
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _index;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Existed(int _index)
            {
                this._index = _index;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._index;
                }
            }
        }
        /// <summary>
        /// Factory for case 1; the index is stored without any check.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static NamespaceAllocationResult NewExisted(int _index) => new NamespaceAllocationResult.Existed(_index);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsExisted => this is NamespaceAllocationResult.Existed;

        /// <summary>
        /// Case 2. It sorts after both other cases whatever the indexes are, so Deprecated(0)
        /// compares greater than Existed(1000).
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerTypeProxy(typeof(NamespaceAllocationResult.DeprecatedDebugView))]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Deprecated : NamespaceAllocationResult
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _index;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Deprecated(int _index)
            {
                this._index = _index;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._index;
                }
            }
        }
        /// <summary>
        /// Factory for case 2; the index is stored without any check.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode]
        public static NamespaceAllocationResult NewDeprecated(int _index) => new NamespaceAllocationResult.Deprecated(_index);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsDeprecated => this is NamespaceAllocationResult.Deprecated;

        /// <summary>
        /// Tests Deprecated first, then Existed, and falls back to 0 without testing for Added. The
        /// same three-way test is repeated inline in CompareTo, Equals and GetHashCode. If a case
        /// is added or renumbered, every copy must change together, or ordering and equality will
        /// disagree with Tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag => this is NamespaceAllocationResult.Deprecated ? 2 : this is NamespaceAllocationResult.Existed ? 1 : 0;

        /// <summary>
        /// Debugger proxy named by the DebuggerTypeProxy attribute on Added. It wraps the instance
        /// and reads its hidden _index, so the debugger shows one index row instead of the raw
        /// field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class AddedDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal NamespaceAllocationResult.Added _obj;

            [System.Diagnostics.DebuggerNonUserCode]
            public AddedDebugView(NamespaceAllocationResult.Added obj)
            {
                _obj = obj;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj._index;
                }
            }
        }

        /// <summary>
        /// Proxy for Existed, working the same way as AddedDebugView.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class ExistedDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal NamespaceAllocationResult.Existed _obj;

            [System.Diagnostics.DebuggerNonUserCode]
            public ExistedDebugView(NamespaceAllocationResult.Existed obj)
            {
                _obj = obj;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj._index;
                }
            }
        }

        /// <summary>
        /// Proxy for Deprecated, working the same way as AddedDebugView.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class DeprecatedDebugView
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal NamespaceAllocationResult.Deprecated _obj;

            [System.Diagnostics.DebuggerNonUserCode]
            public DeprecatedDebugView(NamespaceAllocationResult.Deprecated obj)
            {
                _obj = obj;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            public int index
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _obj._index;
                }
            }
        }

        /// <summary>
        /// Called by the DebuggerDisplay attributes on the base class and each case; the nq
        /// specifier shows the returned text without surrounding quotes. It formats with the %A
        /// structured specifier plus extra flags, so its text can differ from ToString.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<NamespaceAllocationResult, string>>(
                        new Microsoft.FSharp.Core.PrintfFormat<
                                Microsoft.FSharp.Core.FSharpFunc<NamespaceAllocationResult, string>, 
                                Microsoft.FSharp.Core.Unit, 
                                string, 
                                string, 
                                string
                            >("%+0.8A")
                    ).Invoke(this);
        /// <summary>
        /// Builds a PrintfFormat whose single argument is this union value and invokes it with
        /// this. The printed form therefore comes from FSharp.Core's structured %A formatting, not
        /// from any member written here.
        /// </summary>
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<NamespaceAllocationResult, string>>(
                        new Microsoft.FSharp.Core.PrintfFormat<
                                Microsoft.FSharp.Core.FSharpFunc<NamespaceAllocationResult, string>, 
                                Microsoft.FSharp.Core.Unit, 
                                string, 
                                string, 
                                NamespaceAllocationResult
                            >("%+A")
                    ).Invoke(this);
        /// <summary>
        /// Orders by tag first and then by index. Null sorts before every non-null value, and two
        /// nulls compare as equal. For example, Existed(4) against Deprecated(1) returns 1 - 2 =
        /// -1, and Added(3) against Added(7) returns -1.
        /// </summary>
        public int CompareTo(NamespaceAllocationResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Tag of this, using the same order as the Tag property.
                    int tag = (this is NamespaceAllocationResult.Deprecated) ? 2 : (this is NamespaceAllocationResult.Existed) ? 1 : 0;
                    int other;
                    // Tag of the other value, computed the same way.
                    if (obj is NamespaceAllocationResult.Deprecated) { other = 2; } else if (obj is NamespaceAllocationResult.Existed) { other = 1; } else { other = 0; }
                    if (tag != other)
                    {
                        // Returns the raw tag difference, so the result can be -2 or 2. For
                        // example, Deprecated compared with Added gives 2 - 0 = 2. Callers should
                        // test only the sign.
                        return tag - other;
                    }
                    int left;
                    int right;
                    // Both tags are equal at this point, so casting obj to the same case as this
                    // cannot fail.
                    if (this is NamespaceAllocationResult.Existed)
                    {
                        left = ((NamespaceAllocationResult.Existed)this)._index;
                        right = ((NamespaceAllocationResult.Existed)obj)._index;
                    }
                    else if (this is NamespaceAllocationResult.Deprecated)
                    {
                        left = ((NamespaceAllocationResult.Deprecated)this)._index;
                        right = ((NamespaceAllocationResult.Deprecated)obj)._index;
                    }
                    else
                    {
                        left = ((NamespaceAllocationResult.Added)this)._index;
                        right = ((NamespaceAllocationResult.Added)obj)._index;
                    }
                    // Gives -1, 0 or 1 from two comparisons instead of left - right, which could
                    // overflow. For example, int.MinValue - 1 wraps to a positive number. With
                    // left 3 and right 7, the result is 0 - 1 = -1.
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                else
                {
                    // A non-null value sorts after null.
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-null argument of another type. Null
        /// passes through and sorts before this value.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((NamespaceAllocationResult)obj);

        /// <summary>
        /// Gives the same ordering as CompareTo(NamespaceAllocationResult); the comparer argument
        /// is never consulted. As in the single-argument overload, an argument of another type
        /// throws on the cast.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            NamespaceAllocationResult obj2 = (NamespaceAllocationResult)obj;
            if (this != null)
            {
                if ((NamespaceAllocationResult)obj != null)
                {
                    int tag = (this is NamespaceAllocationResult.Deprecated) ? 2 : (this is NamespaceAllocationResult.Existed) ? 1 : 0;
                    int other;
                    if (obj2 is NamespaceAllocationResult.Deprecated) { other = 2; } else if (obj2 is NamespaceAllocationResult.Existed) { other = 1; } else { other = 0; }
                    if (tag != other)
                    {
                        return tag - other;
                    }
                    int left;
                    int right;
                    if (this is NamespaceAllocationResult.Existed)
                    {
                        left = ((NamespaceAllocationResult.Existed)this)._index;
                        right = ((NamespaceAllocationResult.Existed)obj2)._index;
                    }
                    else if (this is NamespaceAllocationResult.Deprecated)
                    {
                        left = ((NamespaceAllocationResult.Deprecated)this)._index;
                        right = ((NamespaceAllocationResult.Deprecated)obj2)._index;
                    }
                    else
                    {
                        left = ((NamespaceAllocationResult.Added)this)._index;
                        right = ((NamespaceAllocationResult.Added)obj2)._index;
                    }
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                return 1;
            }
            else
            {
                if ((NamespaceAllocationResult)obj != null)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Hashes only the tag and the index; the comparer argument is not consulted. Equal values
        /// per Equals always have equal tags and indexes, so they hash alike.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int tag;
                int index;
                if (this is NamespaceAllocationResult.Existed)
                {
                    tag = 1;
                    index = ((NamespaceAllocationResult.Existed)this)._index;
                }
                else if (this is NamespaceAllocationResult.Deprecated)
                {
                    tag = 2;
                    index = ((NamespaceAllocationResult.Deprecated)this)._index;
                }
                else
                {
                    tag = 0;
                    index = ((NamespaceAllocationResult.Added)this)._index;
                }
                // Mixes the tag in as (tag << 6) + (tag >> 2) and adds the index and a fixed
                // constant. For example, Added(0) gives -1640531527. Existed(5) adds 64 + 0 + 5 =
                // 69, giving -1640531458. Deprecated(3) adds 128 + 0 + 3 = 131, giving
                // -1640531396.
                int hashCode = -1640531527 + (index + ((tag << 6) + (tag >> 2)));
                return hashCode;
            }
            return 0;
        }
        /// <summary>
        /// Sealed so that no case class can override hashing apart from Equals. It delegates to the
        /// comparer overload, which gives the same result for any comparer.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Structural equality: true only when both values have the same case and the same index,
        /// or when both are null. The comparer is not used, because the only payload is an int.
        /// </summary>
        public bool Equals(NamespaceAllocationResult obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (this is NamespaceAllocationResult.Deprecated) ? 2 : (this is NamespaceAllocationResult.Existed) ? 1 : 0;
                    int other;
                    if (obj is NamespaceAllocationResult.Deprecated) { other = 2; } else if (obj is NamespaceAllocationResult.Existed) { other = 1; } else { other = 0; }
                    // Different cases are never equal, even when their indexes match.
                    if (tag != other)
                    {
                        return false;
                    }
                    // Tags match here, so the cast of obj to the case of this is safe.
                    if (this is NamespaceAllocationResult.Existed)
                    {
                        return ((NamespaceAllocationResult.Existed)this)._index == ((NamespaceAllocationResult.Existed)obj)._index;
                    }
                    if (this is NamespaceAllocationResult.Deprecated)
                    {
                        return ((NamespaceAllocationResult.Deprecated)this)._index == ((NamespaceAllocationResult.Deprecated)obj)._index;
                    }
                    return ((NamespaceAllocationResult.Added)this)._index == ((NamespaceAllocationResult.Added)obj)._index;
                }
                return false;
            }
            if (obj != null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false for null and for any object that is not a NamespaceAllocationResult,
        /// because the as cast yields null for both. Otherwise it defers to the typed overload.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            NamespaceAllocationResult namespaceAllocationResult = obj as NamespaceAllocationResult;
            if (namespaceAllocationResult != null)
            {
                return Equals(namespaceAllocationResult, comp);
            }
            return false;
        }
        /// <summary>
        /// Typed equality used by IEquatable. It follows the same tag-then-index rule as the
        /// comparer overload, so both overloads always agree.
        /// </summary>
        public bool Equals(NamespaceAllocationResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = (this is NamespaceAllocationResult.Deprecated) ? 2 : (this is NamespaceAllocationResult.Existed) ? 1 : 0;
                    int other;
                    if (obj is NamespaceAllocationResult.Deprecated) { other = 2; } else if (obj is NamespaceAllocationResult.Existed) { other = 1; } else { other = 0; }
                    if (tag != other)
                    {
                        return false;
                    }
                    if (this is NamespaceAllocationResult.Existed)
                    {
                        return ((NamespaceAllocationResult.Existed)this)._index == ((NamespaceAllocationResult.Existed)obj)._index;
                    }
                    if (this is NamespaceAllocationResult.Deprecated)
                    {
                        return ((NamespaceAllocationResult.Deprecated)this)._index == ((NamespaceAllocationResult.Deprecated)obj)._index;
                    }
                    return ((NamespaceAllocationResult.Added)this)._index == ((NamespaceAllocationResult.Added)obj)._index;
                }
                return false;
            }
            if (obj != null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sealed so that every case shares one definition of equality, which keeps it consistent
        /// with the sealed GetHashCode. For example, NewAdded(2).Equals(NewAdded(2)) is true even
        /// though the two are separate instances.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            NamespaceAllocationResult namespaceAllocationResult = obj as NamespaceAllocationResult;
            if (namespaceAllocationResult != null)
            {
                return Equals(namespaceAllocationResult);
            }
            return false;
        }
    }
}
