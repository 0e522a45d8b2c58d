/*
 * Defines two closed sets of named options, export formats and sync modes, plus two mutable data
 * holders: one for lot details and one for hash-linked audit entries. Each option type builds one
 * shared instance per case in a static field, hands it out through a static property, and tells
 * cases apart only by an integer tag. Equality, hashing and ordering all reduce to comparing that
 * tag. Text for ToString and the debugger comes from F#'s structured %A printing. The two record
 * classes are plain get/set properties over internal fields, using F# option and map types for
 * optional and keyed values, and they do no validation or computation of their own.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Export format.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class ExportFormat : global::System.IEquatable<global::Peltemex.Core.ExportFormat>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Core.ExportFormat>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  /// <summary>
  /// Case identity is 0 for JSON, 1 for XML, 2 for CSV, 3 for SQL and 4 for Custom, as assigned by
  /// the static fields below. The field is readonly, so an instance never changes case after
  /// construction.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// The internal constructor means code outside this assembly gets instances only through the
  /// static properties. The DynamicDependency attribute tells the trimmer to keep this type's
  /// fields, properties and nested types whenever this constructor is kept.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.ExportFormat))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal ExportFormat(int _tag) {
    // Any int is accepted. A tag outside 0–4 would give an instance for which every Is* property
    // is false, yet it would still compare and hash by its number.
    this._tag = _tag;
  }

  /// <summary>
  /// Built once during type initialization. JSON returns this same object on every call, so every
  /// JSON value obtained through the property is the same reference.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.ExportFormat _unique_JSON = new global::Peltemex.Core.ExportFormat(0);

  /// <summary>JSON format.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.ExportFormat JSON {
    // The attribute marks this getter as union case 0, which lets F# reflection map the property
    // to its case.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.ExportFormat._unique_JSON; }
  }

  /// <summary>Is this JSON? (IsJSON)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsJSON {
    // Reads through Tag rather than _tag; both give the same number.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 0; }
  }

  /// <summary>
  /// Tag 1 places XML after JSON and before CSV in the order CompareTo uses.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.ExportFormat _unique_XML = new global::Peltemex.Core.ExportFormat(1);

  /// <summary>XML format.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.ExportFormat XML {
    // Returns the shared XML instance built in the static field above, never a new object.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.ExportFormat._unique_XML; }
  }

  /// <summary>Is this XML? (IsXML)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsXML {
    // True only for tag 1. For any tag in 0–4, exactly one of the five Is* properties is true.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 1; }
  }

  /// <summary>
  /// Tag 2, so CSV sorts between XML and SQL.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.ExportFormat _unique_CSV = new global::Peltemex.Core.ExportFormat(2);

  /// <summary>CSV format.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.ExportFormat CSV {
    // Returns the shared CSV instance; repeated calls give the same reference.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.ExportFormat._unique_CSV; }
  }

  /// <summary>Is this CSV? (IsCSV)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsCSV {
    // True only when the tag is 2.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 2; }
  }

  /// <summary>
  /// Tag 3, so SQL sorts after CSV and before Custom.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.ExportFormat _unique_SQL = new global::Peltemex.Core.ExportFormat(3);

  /// <summary>SQL format.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.ExportFormat SQL {
    // Returns the shared SQL instance created during type initialization.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.ExportFormat._unique_SQL; }
  }

  /// <summary>Is this SQL? (IsSQL)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsSQL {
    // True only when the tag is 3.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 3; }
  }

  /// <summary>
  /// Tag 4 is the highest, so Custom sorts after every other case.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.ExportFormat _unique_Custom = new global::Peltemex.Core.ExportFormat(4);

  /// <summary>Custom format.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.ExportFormat Custom {
    // Returns the shared Custom instance; like the other cases, it carries no data beyond its tag.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.ExportFormat._unique_Custom; }
  }

  /// <summary>Is this Custom? (IsCustom)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsCustom {
    // True only when the tag is 4.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 4; }
  }

  /// <summary>
  /// Public read of the tag. Callers can switch on it; the values follow the declaration order of
  /// the static fields above.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag {
    // Returns the readonly field set in the constructor.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this._tag; }
  }

  /// <summary>
  /// This is the target of the class's DebuggerDisplay attribute. The ",nq" there makes the
  /// debugger show the returned string without quotes.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    // Formats this value with F#'s structured %A printer, using flags and precision given in the
    // format string. For a case without fields, such as XML, the text is the case name.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
        global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ExportFormat,
                                                 string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ExportFormat,
                                                                                                                                                   string>, global::Microsoft.FSharp.Core.Unit,
                                                                                                                                   string,
                                                                                                                                   string,
                                                                                                                                   string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Also used by string interpolation and concatenation; ExportFormat.CSV.ToString() yields "CSV".
  /// </summary>
  public override string ToString() {
    // A new format object is built on every call, and the function it produces is applied to this
    // instance.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
        global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ExportFormat,
                                                 string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ExportFormat,
                                                                                                                                                   string>, global::Microsoft.FSharp.Core.Unit,
                                                                                                                                   string,
                                                                                                                                   string,
                                                                                                                                   global::Peltemex.Core.ExportFormat>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders by tag, which follows declaration order. Comparing CSV (2) with JSON (0) returns 2 - 0
  /// = 2; the positive result means CSV sorts after JSON.
  /// </summary>
  public int CompareTo(global::Peltemex.Core.ExportFormat obj) {
    // With a null this, the result is -1 for a non-null argument and 0 for a null one, so null
    // ranks first.
    if (this == null) {
      return obj != null ? -1 : 0;
    }
    else {
      // A null argument ranks below every instance, which gives 1.
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        if (_tag == tag) {
          return 0;
        }
        else {
          // For the five defined cases, tags lie in 0–4, so the difference stays between -4 and 4
          // and cannot overflow. Callers should rely only on its sign.
          return _tag - tag;
        }
      }
      else {
        return 1;
      }
    }
  }

  /// <summary>
  /// Non-generic IComparable entry point. The cast throws InvalidCastException when obj is some
  /// other type; a null obj passes through as null to the typed overload.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((global::Peltemex.Core.ExportFormat)obj);
  }

  /// <summary>
  /// IStructuralComparable entry point. The comparer is never consulted because a case has no
  /// fields to compare, so the result matches the typed CompareTo.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    // The cast runs before any null test. A non-ExportFormat argument throws InvalidCastException
    // here, while null casts to null.
    global::Peltemex.Core.ExportFormat exportFormat = (global::Peltemex.Core.ExportFormat)obj;
    if (this == null) {
      return obj != null ? -1 : 0;
    }
    else {
      // Casting obj again yields the same reference already held in exportFormat.
      if ((global::Peltemex.Core.ExportFormat)obj != null) {
        int _tag = this._tag;
        int tag = exportFormat._tag;
        if (_tag == tag) {
          return 0;
        }
        else {
          // Uses the same tag subtraction as the typed overload; XML (1) against SQL (3) gives -2.
          return _tag - tag;
        }
      }
      else {
        return 1;
      }
    }
  }

  /// <summary>
  /// The comparer is ignored. The hash is the tag itself, so JSON hashes to 0 and Custom to 4,
  /// which keeps hashing consistent with tag-based Equals.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this == null) {
      return 0;
    }
    else {
      return this._tag;
    }
  }

  /// <summary>
  /// Delegates to the comparer overload with F#'s generic equality comparer, which that overload
  /// ignores, so both hash methods return the tag.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Two values are equal exactly when their tags match; comp is unused.
  /// </summary>
  public bool Equals(global::Peltemex.Core.ExportFormat obj,
                     global::System.Collections.IEqualityComparer comp) {
    if (this == null) {
      // With a null this, only a null argument counts as equal.
      return obj == null;
    }
    else {
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        return _tag == tag;
      }
      else {
        // A non-null instance never equals null.
        return false;
      }
    }
  }

  /// <summary>
  /// Returns false rather than throwing when obj is another type or null, because the is-test fails
  /// for both.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    global::Peltemex.Core.ExportFormat exportFormat = null;
    bool flag = obj is global::Peltemex.Core.ExportFormat;
    if (flag) {
      exportFormat = (global::Peltemex.Core.ExportFormat)obj;
      return this.Equals(exportFormat, comp);
    }
    else {
      // flag is false on this path, so the method returns false.
      return flag;
    }
  }

  /// <summary>
  /// IEquatable implementation used by generic collections and dictionaries. It applies the same
  /// tag test as the comparer overload.
  /// </summary>
  public bool Equals(global::Peltemex.Core.ExportFormat obj) {
    if (this == null) {
      return obj == null;
    }
    else {
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        return _tag == tag;
      }
      else {
        return false;
      }
    }
  }

  /// <summary>
  /// Object.Equals override. A non-ExportFormat, including null, gives false; any other value is
  /// forwarded to the typed Equals.
  /// </summary>
  public sealed override bool Equals(object obj) {
    global::Peltemex.Core.ExportFormat exportFormat = null;
    bool flag = obj is global::Peltemex.Core.ExportFormat;
    if (flag) {
      exportFormat = (global::Peltemex.Core.ExportFormat)obj;
      return this.Equals(exportFormat);
    }
    else {
      return flag;
    }
  }
}

/// <summary>
/// Sync mode enum.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class SyncMode : global::System.IEquatable<global::Peltemex.Core.SyncMode>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Core.SyncMode>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  /// <summary>
  /// Case identity is 0 for Realtime, 1 for Batch and 2 for OnDemand, fixed at construction.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// As with ExportFormat, only code in this assembly can construct instances. The attribute keeps
  /// fields, properties and nested types from being trimmed while this constructor is kept.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.SyncMode))]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal SyncMode(int _tag) {
    this._tag = _tag;
  }

  /// <summary>
  /// The single Realtime instance is created at type initialization and returned by every read of
  /// Realtime.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.SyncMode _unique_Realtime = new global::Peltemex.Core.SyncMode(0);

  /// <summary>Real-time sync.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.SyncMode Realtime {
    // Marks this getter as union case 0 for F# reflection.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.SyncMode._unique_Realtime; }
  }

  /// <summary>Is this Realtime? (IsRealtime)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsRealtime {
    // True only for tag 0.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 0; }
  }

  /// <summary>
  /// Tag 1 places Batch between Realtime and OnDemand in CompareTo's order.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.SyncMode _unique_Batch = new global::Peltemex.Core.SyncMode(1);

  /// <summary>Batch sync.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.SyncMode Batch {
    // Returns the shared Batch instance, never a new object.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.SyncMode._unique_Batch; }
  }

  /// <summary>Is this Batch? (IsBatch)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsBatch {
    // True only for tag 1; for tags 0–2, exactly one of the three Is* properties is true.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 1; }
  }

  /// <summary>
  /// Tag 2 is the highest, so OnDemand sorts last.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly global::Peltemex.Core.SyncMode _unique_OnDemand = new global::Peltemex.Core.SyncMode(2);

  /// <summary>On-demand sync.</summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static global::Peltemex.Core.SyncMode OnDemand {
    // Returns the shared OnDemand instance.
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return global::Peltemex.Core.SyncMode._unique_OnDemand; }
  }

  /// <summary>Is this OnDemand? (IsOnDemand)</summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsOnDemand {
    // True only for tag 2.
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.Tag == 2; }
  }

  /// <summary>
  /// Holds 0–2 for the defined cases, matching the order of the static fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this._tag; }
  }

  /// <summary>
  /// Called by the debugger through the class's DebuggerDisplay attribute.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay() {
    // Uses the same structured %A printing as ToString; for these field-less cases the text is the
    // case name.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
        global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SyncMode,
                                                 string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SyncMode,
                                                                                                                                                   string>, global::Microsoft.FSharp.Core.Unit,
                                                                                                                                   string,
                                                                                                                                   string,
                                                                                                                                   string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// SyncMode.OnDemand.ToString() yields "OnDemand".
  /// </summary>
  public override string ToString() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<
        global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SyncMode,
                                                 string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.SyncMode,
                                                                                                                                                   string>, global::Microsoft.FSharp.Core.Unit,
                                                                                                                                   string,
                                                                                                                                   string,
                                                                                                                                   global::Peltemex.Core.SyncMode>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders by tag. OnDemand (2) against Realtime (0) gives 2, so OnDemand sorts after Realtime.
  /// </summary>
  public int CompareTo(global::Peltemex.Core.SyncMode obj) {
    if (this == null) {
      // A null this ranks before any instance and equal to null.
      return obj != null ? -1 : 0;
    }
    else {
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        if (_tag == tag) {
          return 0;
        }
        else {
          // With tags 0–2, the result lies between -2 and 2.
          return _tag - tag;
        }
      }
      else {
        // Any instance ranks above a null argument.
        return 1;
      }
    }
  }

  /// <summary>
  /// The cast throws InvalidCastException for a non-SyncMode argument; null passes through to the
  /// typed overload.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((global::Peltemex.Core.SyncMode)obj);
  }

  /// <summary>
  /// The comparer is ignored, so this gives the same result as the typed CompareTo.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    // This cast runs before the null test and throws for any non-SyncMode value.
    global::Peltemex.Core.SyncMode syncMode = (global::Peltemex.Core.SyncMode)obj;
    if (this == null) {
      return obj != null ? -1 : 0;
    }
    else {
      if ((global::Peltemex.Core.SyncMode)obj != null) {
        int _tag = this._tag;
        int tag = syncMode._tag;
        if (_tag == tag) {
          return 0;
        }
        else {
          // Batch (1) against OnDemand (2) gives -1.
          return _tag - tag;
        }
      }
      else {
        return 1;
      }
    }
  }

  /// <summary>
  /// The comparer is unused; the hash equals the tag, so Realtime hashes to 0.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this == null) {
      return 0;
    }
    else {
      return this._tag;
    }
  }

  /// <summary>
  /// Both hash methods end up returning the tag.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Equal exactly when the tags match; comp is not read.
  /// </summary>
  public bool Equals(global::Peltemex.Core.SyncMode obj,
                     global::System.Collections.IEqualityComparer comp) {
    if (this == null) {
      return obj == null;
    }
    else {
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        return _tag == tag;
      }
      else {
        // A non-null instance never equals null.
        return false;
      }
    }
  }

  /// <summary>
  /// Returns false for null or any non-SyncMode object instead of throwing.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    global::Peltemex.Core.SyncMode syncMode = null;
    bool flag = obj is global::Peltemex.Core.SyncMode;
    if (flag) {
      syncMode = (global::Peltemex.Core.SyncMode)obj;
      return this.Equals(syncMode, comp);
    }
    else {
      // flag is false here.
      return flag;
    }
  }

  /// <summary>
  /// Typed equality used by generic collections; it compares tags only.
  /// </summary>
  public bool Equals(global::Peltemex.Core.SyncMode obj) {
    if (this == null) {
      return obj == null;
    }
    else {
      if (obj != null) {
        int _tag = this._tag;
        int tag = obj._tag;
        return _tag == tag;
      }
      else {
        return false;
      }
    }
  }

  /// <summary>
  /// Object.Equals override that filters by type before forwarding to the typed Equals.
  /// </summary>
  public sealed override bool Equals(object obj) {
    global::Peltemex.Core.SyncMode syncMode = null;
    bool flag = obj is global::Peltemex.Core.SyncMode;
    if (flag) {
      syncMode = (global::Peltemex.Core.SyncMode)obj;
      return this.Equals(syncMode);
    }
    else {
      return flag;
    }
  }
}

/// <summary>
/// Metadata about a manufacturing lot.
/// Represents information about a production batch and its components.
/// </summary>
[global::System.Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public class LotInfo {
  /// <summary>
  /// There is no initializer, so lotNumber is null until LotNumber is set. Nothing here checks
  /// format or uniqueness.
  /// </summary>
  internal string lotNumber;

  /// <summary>The unique lot identifier.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string LotNumber {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.lotNumber; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.lotNumber = value; }
  }

  /// <summary>
  /// Holds the DateTime default until set, and the setter keeps whatever Kind the caller passes.
  /// </summary>
  internal System.DateTime createdDate;

  /// <summary>When the lot was created.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public System.DateTime CreatedDate {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.createdDate; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.createdDate = value; }
  }

  /// <summary>
  /// Stored exactly as assigned, with no check.
  /// </summary>
  internal global::Peltemex.Core.LotNumberSource source;

  /// <summary>The source of the lot number.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Peltemex.Core.LotNumberSource Source {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.source; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.source = value; }
  }

  /// <summary>
  /// F# represents None as null at runtime, so a freshly constructed LotInfo reads as None here
  /// until a Some value is assigned.
  /// </summary>
  internal Microsoft.FSharp.Core.FSharpOption<string> productName;

  /// <summary>The product name (optional).</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Microsoft.FSharp.Core.FSharpOption<global::System.String> ProductName {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.productName; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.productName = value; }
  }

  /// <summary>
  /// Like productName, this starts as None (null) and is stored without checks.
  /// </summary>
  internal Microsoft.FSharp.Core.FSharpOption<string> productCode;

  /// <summary>The product code (optional).</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Microsoft.FSharp.Core.FSharpOption<global::System.String> ProductCode {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.productCode; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.productCode = value; }
  }

  /// <summary>
  /// A plain int defaulting to 0. Negative values are accepted because the setter has no check.
  /// </summary>
  internal int quantity;

  /// <summary>The production quantity.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Quantity {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.quantity; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.quantity = value; }
  }

  /// <summary>
  /// Starts as null, not as an empty array. The getter returns the same array reference, so
  /// changing its elements changes this lot's data.
  /// </summary>
  internal string[] parentLotNumbers;

  /// <summary>Parent lot numbers for component tracking.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string[] ParentLotNumbers {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.parentLotNumbers; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.parentLotNumbers = value; }
  }

  /// <summary>
  /// FSharpMap itself is immutable, but this field starts null rather than as an empty map, so
  /// calling map members on an unset value raises a null reference error.
  /// </summary>
  internal Microsoft.FSharp.Collections.FSharpMap<string, string> metadata;

  /// <summary>Additional metadata.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Microsoft.FSharp.Collections.FSharpMap<string, string> Metadata {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.metadata; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.metadata = value; }
  }
}

/// <summary>
/// Hash chain record.
/// Audit trail entry linked to the previous entry by its hash.
/// </summary>
[global::System.Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public class HashChainRecord {
  /// <summary>
  /// Guid.Empty until assigned; nothing in this class generates an id.
  /// </summary>
  internal System.Guid recordId;

  /// <summary>Unique record identifier.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public System.Guid RecordId {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.recordId; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.recordId = value; }
  }

  /// <summary>
  /// Starts at the DateTime default and is not set automatically on creation.
  /// </summary>
  internal System.DateTime timestamp;

  /// <summary>Record creation timestamp.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public System.DateTime Timestamp {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.timestamp; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.timestamp = value; }
  }

  /// <summary>
  /// Null until set; the class does not serialize anything itself.
  /// </summary>
  internal string data;

  /// <summary>Serialized data.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Data {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.data; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.data = value; }
  }

  /// <summary>
  /// Stored as given. Nothing here checks that it matches another record's Hash.
  /// </summary>
  internal string previousHash;

  /// <summary>Hash of previous record (chain link).</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string PreviousHash {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.previousHash; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.previousHash = value; }
  }

  /// <summary>
  /// Nothing in this class computes this value or checks it against the other fields; it is
  /// whatever the caller assigns.
  /// </summary>
  internal string hash;

  /// <summary>Hash of this record.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Hash {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.hash; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.hash = value; }
  }

  /// <summary>
  /// None, represented as null, until set.
  /// </summary>
  internal Microsoft.FSharp.Core.FSharpOption<string> userId;

  /// <summary>User identifier who created the record.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Microsoft.FSharp.Core.FSharpOption<global::System.String> UserId {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.userId; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.userId = value; }
  }

  /// <summary>
  /// Defaults to false. Setting it leaves every other field, including both hash values, unchanged.
  /// </summary>
  internal bool isDeleted;

  /// <summary>Tombstone flag for soft delete.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsDeleted {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get { return this.isDeleted; }
    [global::System.Diagnostics.DebuggerNonUserCode]
    set { this.isDeleted = value; }
  }
}
