/*
 * Represents one of four data-less states (Safe, Warning, Fault and Emergency) as an F# union.
 * Each case exists as one shared instance held in the static fields, and the static properties
 * always return that instance. Ordering, hashing and equality read only the integer tag, which
 * gives the order Safe < Warning < Fault < Emergency.
 */
namespace Peltemex.Core;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class SafetyState : IEquatable<SafetyState>, IComparable<SafetyState>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case number from 0 to 3, matching Tags; it is the only state an instance carries.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Constants for switching on Tag; they must stay equal to the numbers passed to the singleton
    /// constructors and to the case indexes in the CompilationMapping attributes.
    /// </summary>
    public static class Tags
    {
        public const int Safe = 0;
        public const int Warning = 1;
        public const int Fault = 2;
        public const int Emergency = 3;
    }

    /// <summary>
    /// Built once during static initialisation; because the constructor is internal, code outside
    /// this assembly can reach only these four instances.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SafetyState _unique_Safe = new SafetyState(0);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SafetyState _unique_Warning = new SafetyState(1);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SafetyState _unique_Fault = new SafetyState(2);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly SafetyState _unique_Emergency = new SafetyState(3);

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Peltemex.Core.SafetyState))]
    [DebuggerNonUserCode]
    internal SafetyState(int _tag)
    {
        this._tag = _tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static SafetyState Safe { get { return _unique_Safe; } }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSafe
    {
        [DebuggerNonUserCode]
        get
        {
            // Tests the tag rather than reference identity, so any instance carrying tag 0 counts
            // as Safe.
            return this.Tag == 0;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static SafetyState Warning { get { return _unique_Warning; } }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWarning
    {
        [DebuggerNonUserCode]
        get
        {
            return this.Tag == 1;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static SafetyState Fault { get { return _unique_Fault; } }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFault
    {
        [DebuggerNonUserCode]
        get
        {
            return this.Tag == 2;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static SafetyState Emergency { get { return _unique_Emergency; } }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEmergency
    {
        [DebuggerNonUserCode]
        get
        {
            return this.Tag == 3;
        }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            return this._tag;
        }
    }

    /// <summary>
    /// Supplies the debugger's display text through the "%+0.8A" printf format named in
    /// DebuggerDisplay.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SafetyState, string>, Unit, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SafetyState, string>>(new PrintfFormat<FSharpFunc<SafetyState, string>, Unit, string, string, SafetyState>("%+A")).Invoke(this);

    /// <summary>
    /// Returns the sign of the tag difference, so results are only -1, 0 or 1; for example,
    /// Fault.CompareTo(Warning) is Sign(2 - 1) = 1. A null argument gives 1.
    /// </summary>
    public int CompareTo(SafetyState obj) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : System.Math.Sign(this._tag - obj._tag));

    /// <summary>
    /// Casts obj, so a non-SafetyState throws InvalidCastException, while null passes the cast and
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SafetyState)obj);

    /// <summary>
    /// Ignores comp and orders by tag exactly as the typed overload does.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) => this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : Math.Sign(this._tag - ((SafetyState)obj)._tag));

    /// <summary>
    /// Uses the tag (0 to 3) as the hash, so no two cases collide; comp is not used.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : this._tag;

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Ignores comp; two states are equal only when their tags match.
    /// </summary>
    public bool Equals(SafetyState obj, System.Collections.IEqualityComparer comp) => this == null ? obj == null : (obj != null && this._tag == obj._tag);

    public bool Equals(object obj, System.Collections.IEqualityComparer comp) => this.Equals(obj as SafetyState, comp);

    public bool Equals(SafetyState obj) => this == null ? obj == null : (obj != null && this._tag == obj._tag);

    /// <summary>
    /// The "as" cast turns null or any other type into null, which makes the result false instead
    /// of throwing.
    /// </summary>
    public sealed override bool Equals(object obj) => this.Equals(obj as SafetyState);
}
