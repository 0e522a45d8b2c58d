/*
 * Models four states of an error as a union-shaped class: Active (0), Acknowledged (1), Resolved
 * (2) and Ignored (3). Each state is one shared instance behind a static property. The integer tag
 * is the only data, and the Is* properties, equality, hashing and ordering all read just that tag.
 * The constructor is internal, so outside code obtains states only through the four properties.
 */
using System;
using Microsoft.FSharp.Core;

namespace Peltemex.Core {
  [Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public sealed class ErrorState : global::System.IEquatable<ErrorState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ErrorState>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// The trimmer keeps this type's fields, properties and nested types with the constructor,
    /// which %A printing reaches by reflection. The tag is stored unchecked, and only 0 to 3 match
    /// an Is* property.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Core.ErrorState))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ErrorState(int _tag) {
      this._tag = _tag;
    }

    /// <summary>
    /// The tag never changes after construction. Marking an error as acknowledged or resolved means
    /// replacing the reference with another shared instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// This is the shared instance for tag 0. All four properties return such shared instances, so
    /// states taken from them are also reference-equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.ErrorState _unique_Active = new global::Peltemex.Core.ErrorState(0);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.ErrorState Active {
      // This UnionCase index has to equal the tag of the returned instance so that F# reflection
      // and Tag name the same case.
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.ErrorState._unique_Active; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsActive {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 0); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.ErrorState _unique_Acknowledged = new global::Peltemex.Core.ErrorState(1);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.ErrorState Acknowledged {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.ErrorState._unique_Acknowledged; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAcknowledged {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 1); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.ErrorState _unique_Resolved = new global::Peltemex.Core.ErrorState(2);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.ErrorState Resolved {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.ErrorState._unique_Resolved; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsResolved {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 2); }
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.Core.ErrorState _unique_Ignored = new global::Peltemex.Core.ErrorState(3);

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.Core.ErrorState Ignored {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return global::Peltemex.Core.ErrorState._unique_Ignored; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsIgnored {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return (_tag == 3); }
    }

    /// <summary>
    /// Tag gives 0 to 3 in declaration order, which is also the sort order used by CompareTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Used by the DebuggerDisplay attribute, so the debugger shows the case name through the %A
    /// printer instead of the type name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ErrorState,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// For these field-less cases the %A printer yields the bare case name, such as Acknowledged.
    /// </summary>
    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Core.ErrorState,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::Peltemex.Core.ErrorState>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The result is the tag difference. Ignored (3) against Active (0) returns 3, and Active
    /// against Resolved (2) returns -2, so compare the result with zero only. A null argument
    /// returns 1.
    /// </summary>
    public int CompareTo(global::Peltemex.Core.ErrorState obj) {
      return (this == null) ? ((obj == null) ? 0 : (-1)) : ((obj == null) ? 1 : ((_tag == obj._tag) ? 0 : (_tag - obj._tag)));
    }

    /// <summary>
    /// Casting rather than using as means an argument of another type throws InvalidCastException.
    /// Null still reaches the typed overload.
    /// </summary>
    public int CompareTo(object obj) {
      ErrorState obj2 = (ErrorState)obj;
      return CompareTo(obj2);
    }

    /// <summary>
    /// The comparer argument plays no part, and a foreign type fails at the cast just as in the
    /// single-argument overload.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      ErrorState obj2 = (ErrorState)obj;
      return (this == null) ? ((obj == null) ? 0 : (-1)) : ((obj2 == null) ? 1 : ((_tag == obj2._tag) ? 0 : (_tag - obj2._tag)));
    }

    /// <summary>
    /// The hash is the tag itself (0 to 3), matching Equals. The comparer is ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      return (this == null) ? 0 : _tag;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// States are equal exactly when their tags match. A null argument gives false.
    /// </summary>
    public bool Equals(ErrorState obj, global::System.Collections.IEqualityComparer comp) {
      return this == null ? obj == null : obj != null && _tag == obj._tag;
    }

    /// <summary>
    /// A null or wrongly typed argument returns false before any tag is read.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      ErrorState obj2 = obj as ErrorState;
      return obj2 != null && Equals(obj2, comp);
    }

    public bool Equals(global::Peltemex.Core.ErrorState obj) {
      return (this == null) ? (obj == null) : (obj != null && _tag == obj._tag);
    }

    /// <summary>
    /// Never throws: a null or non-ErrorState argument gives false, otherwise the tags are
    /// compared.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ErrorState obj2 = obj as ErrorState;
      return obj2 != null && Equals(obj2);
    }
  }
}
