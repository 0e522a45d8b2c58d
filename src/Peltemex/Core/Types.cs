/*
 * Defines three string-wrapping identifier structs (signal, global asset and semantic ids) and a
 * closed set of twelve IEC 61131-3 data type values. Each id struct stores a possibly-null string
 * and exposes it through Value, which turns null into "". Equality, hashing, ordinal ordering and
 * ToString are all built on Value, so a default-initialised id behaves exactly like one built from
 * "". The data type class keeps one shared instance per case in static fields, and its comparison,
 * equality and hashing look only at the integer tag.
 */
using System;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Signal instance id — string newtype.
/// </summary>
[Serializable]
[Struct]
[CustomEquality, CustomComparison]
public readonly struct SignalId : System.IComparable
{
    /// <summary>
    /// Null for default(SignalId), because struct fields start zeroed, and also when the
    /// constructor is given null; members below read Value rather than this field.
    /// </summary>
    internal readonly string? raw;

    /// <summary>
    /// System.Text.Json calls this constructor when deserializing and binds its "value" parameter
    /// to the Value property by name. The argument is stored without any check, so null, "" or any
    /// other text is accepted.
    /// </summary>
    [JsonConstructor]
    public SignalId(string value) { this.raw = value; }

    /// <summary>
    /// Every member below goes through this property, so new SignalId(null), default(SignalId) and
    /// new SignalId("") cannot be told apart: all three are equal, hash alike and print as "".
    /// </summary>
    public string Value => raw ?? "";

    public override string ToString() => Value;

    /// <summary>
    /// string.Equals(string, string) is ordinal and case-sensitive, so "A1" and "a1" differ.
    /// Another id type holding the same text, such as GlobalAssetId("x") against SignalId("x"), is
    /// not equal because the type pattern fails.
    /// </summary>
    public override bool Equals(object? other) =>
        other is SignalId o && string.Equals(Value, o.Value);

    /// <summary>
    /// Hashes the same Value that Equals compares, which keeps the two consistent. On .NET Core
    /// string hash codes are randomised per process, so these values must not be stored or sent
    /// between processes.
    /// </summary>
    public override int GetHashCode() => Value.GetHashCode();

    /// <summary>
    /// An explicit implementation, reached only through IComparable, for example by Array.Sort or
    /// Comparer&lt;SignalId&gt;.Default. CompareOrdinal orders by UTF-16 code unit, so "B" sorts
    /// before "a". A null or non-SignalId argument throws ArgumentException instead of sorting
    /// first.
    /// </summary>
    int System.IComparable.CompareTo(object? other) =>
        other is SignalId o ? string.CompareOrdinal(Value, o.Value)
                            : throw new ArgumentException("SignalId only comparable to SignalId", nameof(other));
}

/// <summary>Global asset id newtype.</summary>
[Serializable]
[Struct]
[CustomEquality, CustomComparison]
public readonly struct GlobalAssetId : System.IComparable
{
    /// <summary>
    /// Follows the same rules as SignalId.raw: null for a default value, with Value turning it into
    /// "" for every member below.
    /// </summary>
    internal readonly string? raw;

    /// <summary>
    /// Like SignalId and SemanticId, this constructor has the JsonConstructor attribute.
    /// </summary>
    [JsonConstructor]
    public GlobalAssetId(string value) { this.raw = value; }

    public string Value => raw ?? "";

    public override string ToString() => Value;

    /// <summary>
    /// A SignalId or SemanticId with identical text is never equal to a GlobalAssetId, because the
    /// type pattern rejects it.
    /// </summary>
    public override bool Equals(object? other) =>
        other is GlobalAssetId o && string.Equals(Value, o.Value);

    public override int GetHashCode() => Value.GetHashCode();

    /// <summary>
    /// Ordering is ordinal on Value. Passing null or any other type throws, so collections mixing
    /// id types cannot be sorted through this interface.
    /// </summary>
    int System.IComparable.CompareTo(object? other) =>
        other is GlobalAssetId o ? string.CompareOrdinal(Value, o.Value)
                                 : throw new ArgumentException("GlobalAssetId only comparable to GlobalAssetId", nameof(other));
}

/// <summary>Semantic id newtype.</summary>
[Serializable]
[Struct]
[CustomEquality, CustomComparison]
public readonly struct SemanticId : System.IComparable
{
    /// <summary>
    /// Null for default(SemanticId); Value maps it to "", so an empty and a default SemanticId are
    /// equal.
    /// </summary>
    internal readonly string? raw;

    [JsonConstructor]
    public SemanticId(string value) { this.raw = value; }

    public string Value => raw ?? "";

    public override string ToString() => Value;

    public override bool Equals(object? other) =>
        other is SemanticId o && string.Equals(Value, o.Value);

    public override int GetHashCode() => Value.GetHashCode();

    /// <summary>
    /// Ordinal comparison of Value, as in the other id structs; only another SemanticId is
    /// accepted, and anything else, including null, throws ArgumentException.
    /// </summary>
    int System.IComparable.CompareTo(object? other) =>
        other is SemanticId o ? string.CompareOrdinal(Value, o.Value)
                              : throw new ArgumentException("SemanticId only comparable to SemanticId", nameof(other));
}

/// <summary>IEC 61131-3 data types.</summary>
[Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public sealed class IOTagDataType :
    global::System.IEquatable<IOTagDataType>,
    global::System.Collections.IStructuralEquatable,
    global::System.IComparable<IOTagDataType>,
    global::System.IComparable,
    global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// DynamicDependency keeps this type's public and non-public fields, nested types and
    /// properties from being trimmed whenever this constructor is kept. That way code that reflects
    /// over them, such as the formatting used by ToString and __DebugDisplay, still finds them in a
    /// trimmed build.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(IOTagDataType))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal IOTagDataType(int _tag) {
        // The tag is the only instance state. It is expected to be 0 to 11, matching Tags, but the
        // constructor does not check the range.
        this._tag = _tag;
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// The case tags by name. F# reflection reads the case names from here, which is what lets
    /// ToString's "%+A" print the case name.
    /// </summary>
    public static class Tags
    {
        /// <summary>
        /// Each constant here must equal the number given to the matching constructor call and
        /// UnionCase mapping below. If one is changed without the others, the Is* checks, switches
        /// on Tag and the ordering would disagree.
        /// </summary>
        public const int BOOL = 0;
        public const int SINT = 1;
        public const int INT = 2;
        public const int DINT = 3;
        public const int LINT = 4;
        public const int USINT = 5;
        public const int UINT = 6;
        public const int UDINT = 7;
        public const int ULINT = 8;
        public const int REAL = 9;
        public const int LREAL = 10;
        public const int STRING = 11;
    }

    /// <summary>
    /// Created once during type initialisation, and BOOL returns this same object on every read.
    /// Equals compares tags rather than references, so any other instance with tag 0 also equals
    /// BOOL.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_BOOL = new IOTagDataType(0);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static IOTagDataType BOOL => _unique_BOOL;
    /// <summary>
    /// Each Is* property compares Tag with its case number. For example, REAL.IsREAL is true
    /// because REAL was built with tag 9, and REAL.IsLREAL is false because that checks for 10.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBOOL => Tag == 0;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_SINT = new IOTagDataType(1);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static IOTagDataType SINT => _unique_SINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSINT => Tag == 1;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_INT = new IOTagDataType(2);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static IOTagDataType INT => _unique_INT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsINT => Tag == 2;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_DINT = new IOTagDataType(3);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static IOTagDataType DINT => _unique_DINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDINT => Tag == 3;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_LINT = new IOTagDataType(4);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static IOTagDataType LINT => _unique_LINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLINT => Tag == 4;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_USINT = new IOTagDataType(5);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static IOTagDataType USINT => _unique_USINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUSINT => Tag == 5;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_UINT = new IOTagDataType(6);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    public static IOTagDataType UINT => _unique_UINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUINT => Tag == 6;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_UDINT = new IOTagDataType(7);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    public static IOTagDataType UDINT => _unique_UDINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUDINT => Tag == 7;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_ULINT = new IOTagDataType(8);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
    public static IOTagDataType ULINT => _unique_ULINT;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsULINT => Tag == 8;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_REAL = new IOTagDataType(9);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
    public static IOTagDataType REAL => _unique_REAL;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsREAL => Tag == 9;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_LREAL = new IOTagDataType(10);
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
    public static IOTagDataType LREAL => _unique_LREAL;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLREAL => Tag == 10;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly IOTagDataType _unique_STRING = new IOTagDataType(11);
    /// <summary>
    /// The last case, so STRING has the highest tag and sorts after every numeric and boolean case
    /// in CompareTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
    public static IOTagDataType STRING => _unique_STRING;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSTRING => Tag == 11;
    /// <summary>
    /// Callers can switch on this value against the Tags constants instead of testing each Is*
    /// property in turn.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag => _tag;
    /// <summary>
    /// Called by the DebuggerDisplay attribute on the class, whose "nq" option shows the result
    /// without surrounding quotes. It formats this value with the "%+0.8A" printf format.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IOTagDataType,string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
    /// <summary>
    /// Formats this value through the F# printf "%+A" format rather than returning a stored string,
    /// so the text comes from formatting at run time.
    /// </summary>
    public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<IOTagDataType,string>, global::Microsoft.FSharp.Core.Unit, string, string, IOTagDataType>("%+A")).Invoke(this); }
    /// <summary>
    /// Ordering follows declaration order, BOOL &lt; SINT &lt; … &lt; STRING. The result is the raw
    /// tag difference, not just -1, 0 or 1: INT.CompareTo(REAL) gives 2 − 9 = −7, so callers should
    /// only rely on its sign. A null argument gives 1, which places null before every case.
    /// </summary>
    public int CompareTo(IOTagDataType obj) {
      if (this is not null) {
          if (obj is not null) { int tag1 = this._tag, tag2 = obj._tag; if (true && tag1 == tag2) { return 0; } else { return tag1 - tag2; } }
          else { return 1; }
      } else { if (obj is not null) { return -1; } else { return 0; } }
    }
    /// <summary>
    /// The cast throws InvalidCastException for any object that is not an IOTagDataType. A null
    /// argument casts to null and gives 1, as in the typed overload.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((IOTagDataType) obj);
    }
    /// <summary>
    /// The comparer argument is ignored; the result is the same tag difference as
    /// CompareTo(IOTagDataType), with the same cast behaviour for other types.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      var obj2 = (IOTagDataType) obj;
      if (this is not null) {
          if (obj2 is not null) { int tag1 = this._tag, tag2 = obj2._tag; if (true && tag1 == tag2) { return 0; } else { return tag1 - tag2; } }
          else { return 1; }
      } else { if (obj2 is not null) { return -1; } else { return 0; } }
    }
    /// <summary>
    /// The hash is the tag itself, 0 to 11, and the comparer is ignored. Because equal values
    /// always have equal tags, this stays consistent with Equals.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      if (this is not null) {
        return this._tag;
      } else { return 0; }
    }
    /// <summary>
    /// Passes F#'s generic equality comparer, which the overload above ignores, so the result is
    /// just the tag: STRING hashes to 11.
    /// </summary>
    public sealed override int GetHashCode() {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Two values are equal exactly when their tags match; a null argument gives false. The
    /// comparer is not consulted.
    /// </summary>
    public bool Equals(IOTagDataType obj, global::System.Collections.IEqualityComparer comp) {
      if (this is not null) {
          if (obj is not null) { int tag1 = this._tag, tag2 = obj._tag; return true && tag1 == tag2; }
          else { return false; }
      } else { return obj is null; }
    }
    /// <summary>
    /// Returns false for null or for any object that is not an IOTagDataType, without calling the
    /// comparer.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      var obj2 = obj as IOTagDataType;
      if (obj2 is not null) {
        return Equals(obj2, comp);
      }
      else { return false; }
    }
    /// <summary>
    /// Used by generic collections such as HashSet&lt;IOTagDataType&gt; or Dictionary keys; it
    /// agrees with GetHashCode because both use only the tag.
    /// </summary>
    public bool Equals(IOTagDataType obj) {
      if (this is not null) {
          if (obj is not null) { int tag1 = this._tag, tag2 = obj._tag; return true && tag1 == tag2; }
          else { return false; }
      } else { return obj is null; }
    }
    /// <summary>
    /// Routes to the typed Equals after an as-cast, so another type or null gives false instead of
    /// throwing.
    /// </summary>
    public sealed override bool Equals(object obj) {
      var obj2 = obj as IOTagDataType;
      if (obj2 is not null) { return Equals(obj2); } else { return false; }
    }
}
