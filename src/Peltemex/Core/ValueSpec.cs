/*
 * Represents a value specification as a four-case tagged union: Undefined with no payload, Single
 * holding one T, Multiple holding an F# list of T, and Ranges holding an F# list of
 * RangeSegment<T>. Each case is a nested subclass whose constructor passes a fixed tag to the
 * base. The equality, ordering and hashing logic switches on that tag, casts both operands to the
 * matching subclass and then delegates to F# structural comparison of the payload. Because every
 * constructor is internal, outside code gets instances only from the Undefined singleton or the
 * NewSingle, NewMultiple and NewRanges factories.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// Base type of every case; a plain base instance with tag 0 is the Undefined case, and the shared
/// comparison and hashing code here is inherited unchanged by the subclasses.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class ValueSpec<T> : IEquatable<ValueSpec<T>>, IStructuralEquatable, IComparable<ValueSpec<T>>, IComparable, IStructuralComparable
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Single : ValueSpec<T>
    {
        internal readonly T item;
        /// <summary>
        /// Passing 1 to the base sets the tag that IsSingle and every switch below read; the tag
        /// must match the cast used in case 1 of those switches or the cast would fail.
        /// </summary>
        internal Single(T item) : base(1) => this.item = item;
        /// <summary>
        /// Maps Item as field 0 of union case 1, the same number passed to the base constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public T Item => item;
    }
    /// <summary>
    /// List order and duplicates are kept, and both count toward equality and ordering because the
    /// list is compared structurally.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Multiple : ValueSpec<T>
    {
        internal readonly FSharpList<T> item;
        /// <summary>
        /// Tag 2 selects the Multiple branch of each switch.
        /// </summary>
        internal Multiple(FSharpList<T> item) : base(2) => this.item = item;
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public FSharpList<T> Item => item;
    }
    /// <summary>
    /// Segments are compared by RangeSegment's own structural comparison in list order, so the same
    /// segments listed in a different order are not equal.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Ranges : ValueSpec<T>
    {
        internal readonly FSharpList<RangeSegment<T>> item;
        /// <summary>
        /// Tag 3 selects the Ranges branch of each switch.
        /// </summary>
        internal Ranges(FSharpList<RangeSegment<T>> item) : base(3) => this.item = item;
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public FSharpList<RangeSegment<T>> Item => item;
    }
    /// <summary>
    /// Case discriminator: 0 Undefined, 1 Single, 2 Multiple, 3 Ranges; set once by the constructor
    /// and read by Tag, the Is properties and every comparison.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Shared instance for the Undefined case, created with tag 0 when the closed generic type is
    /// first initialized, so every Undefined of the same T is this one object.
    /// </summary>
    internal static readonly ValueSpec<T> _unique_Undefined = new ValueSpec<T>(0);
    public static ValueSpec<T> Undefined
    {
        // The mapping attribute marks this getter as union case 0, matching the tag stored in the
        // shared instance.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_Undefined;
    }

    /// <summary>
    /// The nested cases pass 1, 2 or 3 to the base, so among them only the shared base instance
    /// answers true.
    /// </summary>
    public bool IsUndefined => Tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ValueSpec<T> NewSingle(T item) => new Single(item);

    public bool IsSingle => Tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ValueSpec<T> NewMultiple(FSharpList<T> item) => new Multiple(item);

    public bool IsMultiple => Tag == 2;

    /// <summary>
    /// As with NewMultiple, an empty list gives a Ranges value that differs from Undefined and from
    /// an empty Multiple.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ValueSpec<T> NewRanges(FSharpList<RangeSegment<T>> item) => new Ranges(item);

    public bool IsRanges => Tag == 3;
    /// <summary>
    /// Internal, so code outside the assembly can reach only the four cases produced by Undefined
    /// and the factories.
    /// </summary>
    internal ValueSpec(int _tag) => this._tag = _tag;

    [System.Diagnostics.DebuggerNonUserCodeAttribute, System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag => _tag;


    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on each case, rendering the value
    /// through F# structured %A formatting.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialNameAttribute, System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ValueSpec<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses the same F# structured printer as the debugger display, so the output follows F#
    /// union-case printing rather than the type name.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ValueSpec<T>, string>, Unit, string, string, ValueSpec<T>>("%+A")).Invoke(this);

    /// <summary>
    /// Orders first by case, then by payload. Different cases compare by tag difference, so the
    /// result is not limited to -1..1: Single (1) against Ranges (3) gives 1 - 3 = -2, which places
    /// Single first. Callers should test only the sign. A null argument returns 1, so null sorts
    /// before any instance.
    /// </summary>
    public int /*ValueSpec*/ CompareTo(ValueSpec<T> obj)
    {
        if (this is ValueSpec<T> val1)
        {
            if (obj is ValueSpec<T> val2)
            {
                var tag1 = val1._tag;
                var tag2 = val2._tag;
                if (tag1 == tag2)
                {
                    var tag = val1.Tag;
                    switch (tag)
                    {
                        case 0:
                            /*ValueSpec.Undefined*/
                            {
                                return 0;
                            }

                        case 1:
                            /*ValueSpec.Single*/
                            {
                                var x = (Single)val1;
                                var y = (Single)val2;
                                // The F# generic comparer compares T through IComparable or
                                // structural comparison, and it throws if T supports neither.
                                var comparer = LanguagePrimitives.GenericComparer;
                                var x2 = x.item;
                                var y2 = y.item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, x2, y2);
                            }

                        case 2:
                            /*ValueSpec.Multiple*/
                            {
                                var x = (Multiple)val1;
                                var y = (Multiple)val2;
                                var comparer = LanguagePrimitives.GenericComparer;
                                var x2 = x.item;
                                var y2 = y.item;
                                // F# lists compare element by element, and a list that is a prefix
                                // of the other sorts first, e.g. [1; 2] before [1; 2; 0].
                                return x2.CompareTo(y2, comparer);
                            }

                        case 3:
                            /*ValueSpec.Ranges*/
                            {
                                var x = (Ranges)val1;
                                var y = (Ranges)val2;
                                var comparer = LanguagePrimitives.GenericComparer;
                                var x2 = x.item;
                                var y2 = y.item;
                                // Same list ordering as Multiple, applied to RangeSegment<T>
                                // elements.
                                return x2.CompareTo(y2, comparer);
                            }

                        default:
                            {
                                return 0;
                            }
                    }
                }
                else
                {
                    // Cross-case order follows the tags: Undefined < Single < Multiple < Ranges.
                    return tag1 - tag2;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (obj is ValueSpec<T>)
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
    /// For a non-null object of another type the cast throws InvalidCastException; null passes
    /// through the cast and the typed overload returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ValueSpec<T>) obj);

    /// <summary>
    /// IStructuralComparable form, with the same shape as the typed CompareTo, but payloads are
    /// compared with the caller's comparer, so an outer structural comparison can pass its comparer
    /// down to T and to list elements.
    /// </summary>
    public int /*ValueSpec*/ CompareTo(object obj, System.Collections.IComparer comp)
    {
        // The cast runs before any check: a foreign object type throws, while null becomes a null
        // other and returns 1.
        var other = (ValueSpec<T>)obj;
        if (this is ValueSpec<T> val1)
        {
            if (other is ValueSpec<T> val2)
            {
                var tag1 = val1._tag;
                var tag2 = val2._tag;
                if (tag1 == tag2)
                {
                    var tag = val1.Tag;
                    switch (tag)
                    {
                        case 0:
                            /*ValueSpec.Undefined*/
                            {
                                return 0;
                            }

                        case 1:
                            /*ValueSpec.Single*/
                            {
                                var x = (Single)val1;
                                var y = (Single)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x2, y2);
                            }

                        case 2:
                            /*ValueSpec.Multiple*/
                            {
                                var x = (Multiple)val1;
                                var y = (Multiple)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return x2.CompareTo(y2, comp);
                            }

                        case 3:
                            /*ValueSpec.Ranges*/
                            {
                                var x = (Ranges)val1;
                                var y = (Ranges)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return x2.CompareTo(y2, comp);
                            }

                        default:
                            {
                                return 0;
                            }
                    }
                }
                else
                {
                    // Same tag-difference ordering as the typed overload, e.g. Multiple against
                    // Single gives 2 - 1 = 1.
                    return tag1 - tag2;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (other is ValueSpec<T>)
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
    /// Sealed, so every case inherits this hashing; it uses the F# generic equality comparer, the
    /// same as the default structural hash.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Each payload case seeds i with its tag, adds a fixed constant to the payload hash and mixes
    /// in the tag as (i &lt;&lt; 6) + (i &gt;&gt; 2). For Single, i = 1 gives 64 + 0, so the result
    /// is constant + h(item) + 64. Multiple adds 128 and Ranges adds 192, so equal payload hashes
    /// in different cases still give different results. Undefined hashes to 0.
    /// </summary>
    public int /*ValueSpec*/ GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this is ValueSpec<T> val1)
        {
            var i = 0;
            switch (_tag)
            {
                case 0:
                    /*ValueSpec.Undefined*/
                    {
                        return 0;
                    }

                case 1:
                    /*ValueSpec.Single*/
                    {
                        var x = (Single)val1;
                        i = 1;
                        var hc = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, x.item);
                        i = hc + ((i << 6) + (i >> 2));
                        return i;
                    }

                case 2:
                    /*ValueSpec.Multiple*/
                    {
                        var x = (Multiple)val1;
                        i = 2;
                        // F# lists hash structurally from their elements through comp, so lists
                        // that are equal under the same comparer give equal hashes.
                        var hc = -1640531527 + x.item.GetHashCode(comp);
                        i = hc + ((i << 6) + (i >> 2));
                        return i;
                    }

                case 3:
                    /*ValueSpec.Ranges*/
                    {
                        var x = (Ranges)val1;
                        i = 3;
                        var hc = -1640531527 + x.item.GetHashCode(comp);
                        i = hc + ((i << 6) + (i >> 2));
                        return i;
                    }

                default:
                    {
                        return _tag;
                    }
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// IStructuralEquatable form: the same case-then-payload check as Equals(ValueSpec&lt;T&gt;),
    /// but payloads go through comp, so equality follows the caller's comparer and agrees with
    /// GetHashCode(comp) when both use the same comparer.
    /// </summary>
    public bool Equals(ValueSpec<T> obj, System.Collections.IEqualityComparer comp)
    {
        if (this is ValueSpec<T> val1)
        {
            if (obj is ValueSpec<T> val2)
            {
                var tag1 = val1._tag;
                var tag2 = val2._tag;
                if (tag1 == tag2)
                {
                    var tag = val1.Tag;
                    switch (tag)
                    {
                        case 0:
                            /*ValueSpec.Undefined*/
                            {
                                return true;
                            }

                        case 1:
                            /*ValueSpec.Single*/
                            {
                                var x = (Single)val1;
                                var y = (Single)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, x2, y2);
                            }

                        case 2:
                            /*ValueSpec.Multiple*/
                            {
                                var x = (Multiple)val1;
                                var y = (Multiple)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return x2.Equals((object)y2, comp);
                            }

                        case 3:
                            /*ValueSpec.Ranges*/
                            {
                                var x = (Ranges)val1;
                                var y = (Ranges)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return x2.Equals((object)y2, comp);
                            }

                        default:
                            {
                                return true;
                            }
                    }
                }
                else
                {
                    // Different cases are never equal, even an empty Multiple against an empty
                    // Ranges.
                    return false;
                }
            }
            else
            {
                // A null argument is never equal to an instance.
                return false;
            }
        }
        else
        {
            var tag2 = obj;
            return (!(tag2 is ValueSpec<T>));
        }
    }

    /// <summary>
    /// For a null or non-ValueSpec obj this returns false without consulting comp.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is ValueSpec<T> val)
        {
            return Equals(val, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Sealed and routed to the typed Equals, so object equality has the same payload semantics as
    /// that overload; null or another type gives false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (obj is ValueSpec<T> val)
        {
            return Equals(val);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Payloads use F# equivalence-relation equality, under which a floating NaN equals itself.
    /// This keeps Equals reflexive and consistent with GetHashCode for values used as dictionary
    /// keys.
    /// </summary>
    public bool Equals(ValueSpec<T> obj)
    {
        if (this is ValueSpec<T> val1)
        {
            if (obj is ValueSpec<T> val2)
            {
                var tag1 = val1._tag;
                var tag2 = val2._tag;
                if (tag1 == tag2)
                {
                    var tag = val1.Tag;
                    switch (tag)
                    {
                        case 0:
                            /*ValueSpec.Undefined*/
                            {
                                return true;
                            }

                        case 1:
                            /*ValueSpec.Single*/
                            {
                                var x = (Single)val1;
                                var y = (Single)val2;
                                var x2 = x.item;
                                var y2 = y.item;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x2, y2);
                            }

                        case 2:
                            /*ValueSpec.Multiple*/
                            {
                                var x = (Multiple)val1;
                                var y = (Multiple)val2;
                                // Structural list equality requires the same length and
                                // pairwise-equal elements in order.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                            }

                        case 3:
                            /*ValueSpec.Ranges*/
                            {
                                var x = (Ranges)val1;
                                var y = (Ranges)val2;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                            }

                        default:
                            {
                                return true;
                            }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A null argument returns false, as in the comparer-taking overload.
                return false;
            }
        }
        else
        {
            var tag2 = obj;
            return (!(tag2 is ValueSpec<T>));
        }
    }
}
