/*
 * Two closed sets of named cases are defined as sealed classes: PlcValueType with eight cases and
 * UserTagLogLevel with three. Each case is one shared instance, created in a static readonly field
 * and handed out by a static property; the constructor is internal, so outside code can only use
 * those instances. An integer tag fixed at construction is the only instance state. The Is* tests,
 * equality, hashing and ordering all read that tag, so values are equal exactly when their tags
 * match, and they sort by tag number. Text output comes from FSharp.Core's structured printf
 * formatting.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;


namespace Peltemex.Core {/// <summary>
/// Primitive PLC data types.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class PlcValueType : IEquatable<PlcValueType>, global::System.Collections.IStructuralEquatable, IComparable<PlcValueType>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case number for this instance, 0 through 7 for the instances defined here; every comparison,
    /// hash and Is* test reads it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency tells trimming tools to keep this type's fields, nested types and
    /// properties, so reflection over them, such as the structured %A formatting below, still finds
    /// them in a trimmed build.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.PlcValueType))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal PlcValueType(int _tag)
    {
        // The tag is stored as given with no range check, so the internal callers decide which
        // numbers exist.
        this._tag = _tag;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Bit
    {
        // CompilationMapping marks this getter as union case 0 for FSharp.Core reflection; each
        // case getter carries its own index, which matches the tag passed to its instance.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Bit; }
    }
    /// <summary>
    /// Built once when the type initializes, so every read of Bit returns this same object and
    /// reference equality also holds between two Bit values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Bit = new global::Peltemex.Core.PlcValueType(0);

    /// <summary>
    /// Reads the Tag property rather than the field; both give the same number.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsBit => Tag == 0;
    /// <summary>
    /// Case 1. Like every case property it returns a cached instance and never allocates.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Byte
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Byte; }
    }
    /// <summary>
    /// Holds tag 1; Byte sorts after Bit and before every other case.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Byte = new global::Peltemex.Core.PlcValueType(1);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsByte => Tag == 1;
    /// <summary>
    /// Case 2, with its shared instance held in the field below.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Word
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Word; }
    }
    /// <summary>
    /// Tag 2, so Word compared with Byte gives 2 - 1 = 1.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Word = new global::Peltemex.Core.PlcValueType(2);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWord => Tag == 2;
    /// <summary>
    /// Case 3, the last of the unsigned-looking cases by tag order.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType DWord
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_DWord; }
    }
    /// <summary>
    /// Tag 3; Word compared with DWord gives 2 - 3 = -1.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_DWord = new global::Peltemex.Core.PlcValueType(3);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDWord => Tag == 3;
    /// <summary>
    /// Case 4, the first case whose name describes a signed width.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Int16
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Int16; }
    }
    /// <summary>
    /// Tag 4, between DWord (3) and Int32 (5) in sort order.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Int16 = new global::Peltemex.Core.PlcValueType(4);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInt16 => Tag == 4;
    /// <summary>
    /// Case 5, returned from the cached field below.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Int32
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Int32; }
    }
    /// <summary>
    /// Tag 5; hashing Int32 yields 5 because the hash is the tag itself.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Int32 = new global::Peltemex.Core.PlcValueType(5);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInt32 => Tag == 5;
    /// <summary>
    /// Case 6, returned from its shared field.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType Real
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Real; }
    }
    /// <summary>
    /// Tag 6; Byte compared with Real gives 1 - 6 = -5, and only the sign matters to callers of
    /// CompareTo.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_Real = new global::Peltemex.Core.PlcValueType(6);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsReal => Tag == 6;
    /// <summary>
    /// Case 7, the highest tag, so StringType sorts after all other cases.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.PlcValueType StringType
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_StringType; }
    }
    /// <summary>
    /// Tag 7; adding a case after this one needs the next free tag number for ordering and hashing
    /// to stay distinct.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.PlcValueType _unique_StringType = new global::Peltemex.Core.PlcValueType(7);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsStringType => Tag == 7;
    /// <summary>
    /// Public view of _tag, for code that switches on the case number instead of calling the Is*
    /// properties.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
    }

    /// <summary>
    /// Called by the class-level DebuggerDisplay attribute; it formats with "%+0.8A", a structured
    /// printf format from FSharp.Core.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.PlcValueType, global::System.String>>(
                 new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                   global::Peltemex.Core.PlcValueType,
                   global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses the structured "%+A" format, so a case with no fields, such as Word, prints as its case
    /// name.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.PlcValueType, global::System.String>>(
                 new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                   global::Peltemex.Core.PlcValueType,
                   global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Peltemex.Core.PlcValueType>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares by subtracting tags, so the result is negative, zero or positive in tag order. A
    /// null argument gives 1, which places null before every case.
    /// </summary>
    public int CompareTo(PlcValueType obj)
    {
        return this == null ? obj == null ? 0 : -1 : obj == null ? 1 : this._tag - obj._tag;
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for an object of another type; a null object
    /// passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((global::Peltemex.Core.PlcValueType)obj);
    /// <summary>
    /// The supplied comparer is never used; ordering is the same tag subtraction as the typed
    /// overload.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        var tobj = (global::Peltemex.Core.PlcValueType)obj;
        return this == null ? tobj == null ? 0 : -1 : tobj == null ? 1 : this._tag - tobj._tag;
    }

    /// <summary>
    /// The hash is the tag itself, so the eight cases hash to 0 through 7 with no collisions; the
    /// comparer argument is ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        return this == null ? 0 :
        this._tag;
    }

    /// <summary>
    /// Delegates to the structural overload so both hashing paths give the same number and stay
    /// consistent with Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Equality is tag equality; the comparer argument is ignored, and a null argument gives false.
    /// </summary>
    public bool Equals(PlcValueType obj, global::System.Collections.IEqualityComparer comp)
    {
        return this == null ? obj == null :
        obj != null && EqualityComparer<int>.Default.Equals(
                             this._tag, obj._tag);
    }

    /// <summary>
    /// Unlike CompareTo(object), the "as" conversion turns a null or foreign-typed object into
    /// false instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        var tobj = obj as global::Peltemex.Core.PlcValueType;
        return tobj != null && Equals(tobj, comp);
    }

    /// <summary>
    /// Same tag test as the structural overload; IEquatable users such as dictionaries and HashSet
    /// reach this method.
    /// </summary>
    public bool Equals(PlcValueType obj)
    {
        return this == null ? obj == null :
        obj != null && EqualityComparer<int>.Default.Equals(
                             this._tag, obj._tag);
    }

    /// <summary>
    /// A null or foreign-typed object gives false; otherwise the typed Equals decides by tag.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var tobj = obj as global::Peltemex.Core.PlcValueType;
        return tobj != null && Equals(tobj);
    }

}

/// <summary>
/// Severity classification for user-emitted PLC tag messages.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class UserTagLogLevel : IEquatable<UserTagLogLevel>, global::System.Collections.IStructuralEquatable, IComparable<UserTagLogLevel>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Case number, 0 through 2 for the instances defined below; ordering by it puts Info before
    /// Warning before Error.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Keeps fields, nested types and properties through trimming, as with PlcValueType, so the
    /// reflection-based formatting still finds them.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
                        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.UserTagLogLevel))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal UserTagLogLevel(int _tag)
    {
        // Any int is accepted; only tags 0, 1 and 2 have static instances.
        this._tag = _tag;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.UserTagLogLevel Info
    {
        // Union case 0 for FSharp.Core reflection, matching the tag of the instance returned.
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Info; }
    }
    /// <summary>
    /// The single Info instance; every read of Info returns this object.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.UserTagLogLevel _unique_Info = new global::Peltemex.Core.UserTagLogLevel(0);

    /// <summary>
    /// True only for tag 0, so exactly one of IsInfo, IsWarning and IsError holds for the three
    /// defined instances.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsInfo => Tag == 0;
    /// <summary>
    /// Case 1, returned from the shared field below.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.UserTagLogLevel Warning
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Warning; }
    }
    /// <summary>
    /// Tag 1; Warning compared with Info gives 1 - 0 = 1.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.UserTagLogLevel _unique_Warning = new global::Peltemex.Core.UserTagLogLevel(1);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWarning => Tag == 1;
    /// <summary>
    /// Case 2, the highest severity by tag order.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.UserTagLogLevel Error
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _unique_Error; }
    }
    /// <summary>
    /// Tag 2; Error compared with Info gives 2, so sorting ascending puts Error last.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.UserTagLogLevel _unique_Error = new global::Peltemex.Core.UserTagLogLevel(2);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsError => Tag == 2;
    /// <summary>
    /// Exposes the case number, usable for severity thresholds such as Tag &gt;= 1 for Warning and
    /// Error.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get { return _tag; }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute with FSharp.Core's "%+0.8A" structured format.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.UserTagLogLevel, global::System.String>>(
                 new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                   global::Peltemex.Core.UserTagLogLevel,
                   global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// The "%+A" format prints the case name, for example Warning.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.UserTagLogLevel, global::System.String>>(
                 new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<
                   global::Peltemex.Core.UserTagLogLevel,
                   global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Peltemex.Core.UserTagLogLevel>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Tag subtraction, so Info &lt; Warning &lt; Error; a null argument yields 1, placing null
    /// below Info.
    /// </summary>
    public int CompareTo(UserTagLogLevel obj)
    {
        return this == null ? obj == null ? 0 : -1 : obj == null ? 1 : this._tag - obj._tag;
    }

    /// <summary>
    /// The direct cast throws for objects of other types; a null object gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((global::Peltemex.Core.UserTagLogLevel)obj);
    /// <summary>
    /// The comparer argument is ignored; the result equals the typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
        var tobj = (global::Peltemex.Core.UserTagLogLevel)obj;
        return this == null ? tobj == null ? 0 : -1 : tobj == null ? 1 : this._tag - tobj._tag;
    }

    /// <summary>
    /// The tag is the hash, giving 0, 1 and 2 for the three levels; the comparer is not consulted.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        return this == null ? 0 :
        this._tag;
    }

    /// <summary>
    /// Routes through the structural overload so both hash paths agree with Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Tags decide equality; the comparer is unused, and a null argument gives false.
    /// </summary>
    public bool Equals(UserTagLogLevel obj, global::System.Collections.IEqualityComparer comp)
    {
        return this == null ? obj == null :
        obj != null && EqualityComparer<int>.Default.Equals(
                             this._tag, obj._tag);
    }

    /// <summary>
    /// Non-matching or null objects yield false instead of an exception.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        var tobj = obj as global::Peltemex.Core.UserTagLogLevel;
        return tobj != null && Equals(tobj, comp);
    }

    /// <summary>
    /// Typed tag comparison used by IEquatable consumers; a null argument gives false.
    /// </summary>
    public bool Equals(UserTagLogLevel obj)
    {
        return this == null ? obj == null :
        obj != null && EqualityComparer<int>.Default.Equals(
                             this._tag, obj._tag);
    }

    /// <summary>
    /// Converts with "as", so a null or foreign object is unequal, then defers to the typed Equals.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        var tobj = obj as global::Peltemex.Core.UserTagLogLevel;
        return tobj != null && Equals(tobj);
    }

}
}
