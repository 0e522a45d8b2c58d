/*
 * Represents one of nine matching operators (equality, inequality, four orderings, rising edge,
 * falling edge and changed) as a tagged value whose cases are numbered 0 through 8. Each case has
 * one shared instance created when the type initializes, exposed by a static property, and an Is
 * property that tests the tag. Equality, hashing and ordering read only the tag, so two instances
 * with the same tag behave identically whether or not they are the same object.
 */
namespace Peltemex.Core;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class UserTagMatchOp : IEquatable<UserTagMatchOp>, IStructuralEquatable, IComparable<UserTagMatchOp>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The case number from 0 to 8 is the only state, and it alone decides equality, hash and
    /// order.
    /// </summary>
    internal readonly int tag;

    /// <summary>
    /// The cases are created once here; the internal constructor lets code in the assembly build
    /// more instances, and those still equal these by tag.
    /// </summary>
    internal static readonly UserTagMatchOp uniqueEq = new UserTagMatchOp(0);
    internal static readonly UserTagMatchOp uniqueNeq = new UserTagMatchOp(1);
    internal static readonly UserTagMatchOp uniqueGt = new UserTagMatchOp(2);
    internal static readonly UserTagMatchOp uniqueGte = new UserTagMatchOp(3);
    internal static readonly UserTagMatchOp uniqueLt = new UserTagMatchOp(4);
    internal static readonly UserTagMatchOp uniqueLte = new UserTagMatchOp(5);
    internal static readonly UserTagMatchOp uniqueRisingEdge = new UserTagMatchOp(6);
    internal static readonly UserTagMatchOp uniqueFallingEdge = new UserTagMatchOp(7);
    internal static readonly UserTagMatchOp uniqueChanged = new UserTagMatchOp(8);

    internal UserTagMatchOp(int tag)
    {
        this.tag = tag;
    }

    public static UserTagMatchOp Eq { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => uniqueEq; }
    public bool IsEq => Tag == 0;
    public static UserTagMatchOp Neq { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => uniqueNeq; }
    public bool IsNeq => Tag == 1;
    public static UserTagMatchOp Gt { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => uniqueGt; }
    public bool IsGt => Tag == 2;
    public static UserTagMatchOp Gte { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => uniqueGte; }
    public bool IsGte => Tag == 3;
    public static UserTagMatchOp Lt { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => uniqueLt; }
    public bool IsLt => Tag == 4;
    public static UserTagMatchOp Lte { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => uniqueLte; }
    public bool IsLte => Tag == 5;
    public static UserTagMatchOp RisingEdge { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get => uniqueRisingEdge; }
    public bool IsRisingEdge => Tag == 6;
    public static UserTagMatchOp FallingEdge { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get => uniqueFallingEdge; }
    public bool IsFallingEdge => Tag == 7;
    public static UserTagMatchOp Changed { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get => uniqueChanged; }
    public bool IsChanged => Tag == 8;

    public int Tag => tag;

    /// <summary>
    /// %+A prints the case name, such as Gte.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserTagMatchOp, string>>(new PrintfFormat<FSharpFunc<UserTagMatchOp, string>, Unit, string, string, UserTagMatchOp>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by the difference of case numbers: Gt (2) against Lte (5) gives -3, so callers should
    /// rely on the sign and not the size. A null argument returns 1, so null sorts first.
    /// </summary>
    public int CompareTo(UserTagMatchOp obj)
    {
        if (obj == null)
        {
            return 1;
        }
        return tag == obj.tag ? 0 : tag - obj.tag;
    }
    /// <summary>
    /// The cast passes null through to return 1 and throws InvalidCastException for any other type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UserTagMatchOp)obj);
    /// <summary>
    /// The supplied comparer is ignored, and ordering is by tag alone.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var tmpobj = (UserTagMatchOp)obj;
        if (tmpobj == null)
        {
            return 1;
        }
        return tag == tmpobj.tag ? 0 : tag - tmpobj.tag;
    }

    /// <summary>
    /// The hash is the tag itself, so the nine cases hash to 0 through 8 and the comparer is
    /// unused.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => tag;
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(UserTagMatchOp obj, IEqualityComparer comp) => obj != null && tag == obj.tag;
    public bool Equals(object obj, IEqualityComparer comp) => obj is UserTagMatchOp obj2 && Equals(obj2, comp);
    /// <summary>
    /// Two non-null instances are equal exactly when their tags match.
    /// </summary>
    public bool Equals(UserTagMatchOp obj) => obj != null && tag == obj.tag;
    public override bool Equals(object obj) => obj is UserTagMatchOp obj2 && Equals(obj2);
}
