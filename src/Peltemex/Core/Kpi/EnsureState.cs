/*
 * A four-case value with no payload, recorded as an F# union through CompilationMapping. Each
 * instance carries only an integer tag. Equality, ordering and hashing all come from that tag, so
 * instances compare by case and not by reference.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core.Kpi;

[Serializable]
[CompilationMapping (SourceConstructFlags.SumType)]
public sealed class EnsureState : IEquatable<EnsureState>, IStructuralEquatable, IComparable<EnsureState>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only state. Every Is property, comparison, hash and equality check reads it, with 0 to 3
    /// matching the constants in Tags.
    /// </summary>
    internal readonly int tag;

    /// <summary>
    /// The case tags by name. F# reflection reads the case names from here, so ToString's "%+A"
    /// prints the case name.
    /// </summary>
    public static class Tags
    {
        public const int Added = 0;
        public const int Existed = 1;
        public const int Conflict = 2;
        public const int Suppressed = 3;
    }

    /// <summary>
    /// One shared instance per case, handed out by the static properties. Equality still compares
    /// tags, so a separately constructed instance with the same tag is equal to the shared one.
    /// </summary>
    internal static readonly EnsureState added = new EnsureState (0);
    internal static readonly EnsureState existed = new EnsureState (1);
    internal static readonly EnsureState conflict = new EnsureState (2);
    internal static readonly EnsureState suppressed = new EnsureState (3);

    internal EnsureState (int tag) { this.tag = tag; }

    public static EnsureState Added { get { return added; } }
    public bool IsAdded { get { return Tag == 0; } }

    public static EnsureState Existed { get { return existed; } }
    public bool IsExisted { get { return Tag == 1; } }

    public static EnsureState Conflict { get { return conflict; } }
    public bool IsConflict { get { return Tag == 2; } }

    public static EnsureState Suppressed { get { return suppressed; } }
    public bool IsSuppressed { get { return Tag == 3; } }

    public int Tag { get { return tag; } }

    /// <summary>
    /// Formats through F# printf with "%+A", which prints the case name, for example "Conflict".
    /// </summary>
    public override string ToString ()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnsureState, string>> (
            new PrintfFormat<FSharpFunc<EnsureState, string>, Unit, string, string, EnsureState> ("%+A")).Invoke (this);
    }

    /// <summary>
    /// Orders by tag, so Added &lt; Existed &lt; Conflict &lt; Suppressed. Comparing Suppressed to
    /// Added returns 3 - 0 = 3. A null argument returns 1, which places null before every instance.
    /// </summary>
    public int CompareTo (EnsureState obj)
    {
        if (obj == null)
            return 1;
        if (tag == obj.tag)
            return 0;
        return tag - obj.tag;
    }

    /// <summary>
    /// Casts directly, so an argument that is not an EnsureState throws InvalidCastException
    /// instead of returning a result.
    /// </summary>
    public int CompareTo (object obj) { return CompareTo ((EnsureState)obj); }

    public int CompareTo (object obj, IComparer comp)
    {
        EnsureState other = (EnsureState)obj;
        if (other == null)
            return 1;
        if (tag == other.tag)
            return 0;
        return tag - other.tag;
    }

    /// <summary>
    /// The comparer is ignored and the hash is the tag itself, so Conflict hashes to 2. This stays
    /// consistent with Equals, which also compares only tags.
    /// </summary>
    public int GetHashCode (IEqualityComparer comp) { return tag; }

    public sealed override int GetHashCode () { return GetHashCode (LanguagePrimitives.GenericEqualityComparer); }

    public bool Equals (EnsureState obj, IEqualityComparer comp)
    {
        if (obj == null)
            return false;
        return tag == obj.tag;
    }

    public bool Equals (object obj, IEqualityComparer comp)
    {
        EnsureState other = obj as EnsureState;
        if (other != null)
            return Equals (other, comp);
        return false;
    }

    public bool Equals (EnsureState obj)
    {
        if (obj == null)
            return false;
        return tag == obj.tag;
    }

    public sealed override bool Equals (object obj)
    {
        EnsureState other = obj as EnsureState;
        if (other != null)
            return Equals (other);
        return false;
    }
}
